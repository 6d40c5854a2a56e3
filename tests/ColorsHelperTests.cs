/*
 * Checks ColorsHelper's colours: GetColor with an index reads the indexColors palette, GetColor
 * without one is expected to hand out every palette entry once before random ones, and
 * ChangeColorBrightness moves the channels toward black or white.
 */
using System.Linq;
using System.Windows.Media;
using Xunit;

namespace SciChartSimpleControl.Tests
{
    public class ColorsHelperTests
    {
        private static Color Palette(int index)
        {
            return (Color)ColorConverter.ConvertFromString(ColorsHelper.indexColors[index]);
        }

        [Fact]
        public void GetColor_by_index_takes_the_palette_entry_and_a_random_colour_outside_it()
        {
            var helper = new ColorsHelper();

            Assert.Equal(Palette(0), helper.GetColor(0));
            Assert.Equal(Palette(ColorsHelper.indexColors.Length - 1), helper.GetColor(ColorsHelper.indexColors.Length - 1));
            // A random colour keeps red or green at 200 or less.
            var outside = helper.GetColor(-1);
            Assert.True(outside.R <= 200 || outside.G <= 200);
        }

        [Fact]
        public void GetColor_hands_out_each_palette_colour_once_then_random_ones()
        {
            var helper = new ColorsHelper();
            var length = ColorsHelper.indexColors.Length;

            var handedOut = Enumerable.Range(0, length).Select(i => helper.GetColor()).ToList();

            // Sorting both sides by ToString makes the check ignore order, so the test only
            // requires that each palette colour is handed out once.
            Assert.Equal(Enumerable.Range(0, length).Select(Palette).OrderBy(c => c.ToString()),
                handedOut.OrderBy(c => c.ToString()));
            var afterPalette = helper.GetColor();
            Assert.True(afterPalette.R <= 200 || afterPalette.G <= 200);
        }

        [Fact]
        public void ChangeColorBrightness_darkens_below_zero_and_lightens_above()
        {
            var color = Color.FromArgb(7, 100, 0, 255);

            // Alpha 7 stays, and the expected values fit moving each channel halfway with
            // fractions dropped: toward 0 gives 100 to 50 and 255 to 127; toward 255 gives 100 to
            // 177 and 0 to 127.
            Assert.Equal(Color.FromArgb(7, 50, 0, 127), ColorsHelper.ChangeColorBrightness(color, -0.5));
            Assert.Equal(Color.FromArgb(7, 177, 127, 255), ColorsHelper.ChangeColorBrightness(color, 0.5));
        }
    }
}
