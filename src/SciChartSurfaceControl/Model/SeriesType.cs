/*
 * Holds a Type together with an icon path string; the constructor sets both, and both stay
 * settable afterwards.
 */
using System;

namespace SciChartSimpleControl.SciChartSurfaceControl.Model
{
    public class SeriesType
    {
        public SeriesType(Type type, string iconPath)
        {
            this.Type = type;
            this.IconPath = iconPath;
        }

        public string IconPath { get; set; }
        public Type Type { get; set; }
    }
}
