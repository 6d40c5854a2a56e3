/*
 * Supplies chart series colours from a fixed hex palette shared by all instances. The
 * parameterless GetColor draws random palette entries without repeats per instance, tracking them
 * in UsedColors, and switches to generated random colours once every entry is taken. GetColor(int)
 * reads the palette by position and does not touch UsedColors. ChangeColorBrightness is a
 * standalone static helper that darkens or lightens a colour.
 */
namespace SciChartSimpleControl
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media;

    public class ColorsHelper
    {
        public static string[] indexColors = { 
																"#0000FF", "#FF0000", "#00FF00", "#006401", "#010067", "#95003A", "#007DB5", "#FF00F6", "#774D00",
                                                                "#0076FF", "#FF937E", "#71FFFE", "#FFA6FE", "#FFDB66", "#6A826C", "#FF029D", "#FE8900", "#7A4782",
																"#7E2DD2", "#85A900", "#000000", "#FF0056", "#A42400", "#00AE7E", "#683D3B", "#BDC6FF", "#263400",
                                                                "#BDD393", "#00B917", "#9E008E", "#001544", "#C28C9F", "#FF74A3", "#01D0FF", "#004754", "#E56FFE",
																"#788231", "#0E4CA1", "#91D0CB", "#BE9970", "#968AE8", "#BB8800", "#43002C", "#00FFC6", "#FFE502",
                                                                "#620E00", "#008F9C", "#7544B1", "#B500FF", "#FF6E41", "#005F39", "#6B6882", "#5FAD4E", "#A75740",
                                                                "#FFB167", "#009BFF", "#E85EBE"
                                                            };

        /// <summary>
        /// A negative factor scales each channel toward 0, e.g. -0.25 turns R 200 into 150; a
        /// positive factor moves it toward 255, e.g. 0.5 turns R 100 into 155 * 0.5 + 100 = 177.5,
        /// stored as 177. Alpha is kept.
        /// </summary>
        public static Color ChangeColorBrightness(Color color, double correctionFactor)
        {
	        double red = color.R;
	        double green = color.G;
	        double blue = color.B;

	        if (correctionFactor < 0)
	        {
		        correctionFactor = 1 + correctionFactor;
		        red *= correctionFactor;
		        green *= correctionFactor;
		        blue *= correctionFactor;
	        }
	        else
	        {
		        red = (255 - red) * correctionFactor + red;
		        green = (255 - green) * correctionFactor + green;
		        blue = (255 - blue) * correctionFactor + blue;
	        }

	        return Color.FromArgb(color.A, (byte)red, (byte)green, (byte)blue);
        }

        /// <summary>
        /// Per-instance record of palette colours already handed out by GetPredefinedColor.
        /// </summary>
        private List<Color> UsedColors; 

        public ColorsHelper()
        {
	        _random = new Random();
	        UsedColors = new List<Color>();
        }

        private Random _random;

        public Color GetColor()
        {
	        return GetPredefinedColor();
        }

        private Color GetRandomColor()
        {
	        int red = 400;
	        int green = 400;
	        // Repeats until red or green is at most 200, so the colour is never near-white in both
	        // of those channels.
	        while (red > 200 & green > 200)
	        {
		        red = _random.Next(0, 255);
		        green = _random.Next(0, 255);
	        }
	        // Since one of red and green is at most 200 and Next returns at most 254, the bound is
	        // at least 510 - 454 = 56; e.g. red 100 and green 250 allow blue 0 to 159.
	        int blue = _random.Next(0, Math.Min(255,510 - red - green));
	        return Color.FromRgb((byte)red, (byte)green, (byte)blue);
        
        }

        /// <summary>
        /// Picks a random palette entry and, if it is not in UsedColors, records it there and returns
        /// it. Otherwise it retries recursively, falling back to a random colour only when UsedColors
        /// is as large as the palette.
        /// </summary>
        private Color GetPredefinedColor()
        {

	        int colorIndex = _random.Next(0, indexColors.Length);
	        var pickedColor = (Color) ColorConverter.ConvertFromString(indexColors[colorIndex]);
	        // Color is a value type, so Contains compares channel values.
	        if (!UsedColors.Contains(pickedColor))
	        {
		        UsedColors.Add(pickedColor);
		        return pickedColor;
	        }

	        if (UsedColors.Count == indexColors.Length)
	        {
		        return GetRandomColor();
	        }

	        // Each repeat picks again at random, so more retries are needed as the palette fills.
	        return GetPredefinedColor();
        }

        public Color GetColor(Int32 index)
        {
            // Indexes outside the palette get a random colour, not a clamped or wrapped entry.
            if (index >= indexColors.Length || index < 0)
            {
                return GetRandomColor();
            }
            else
            {
                return (Color)ColorConverter.ConvertFromString(indexColors[index]);

            }
        }
    }
}
