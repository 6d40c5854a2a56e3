/*
 * Builds chart series view models for the SciChart MVVM API: New maps a SeriesTypes value to the
 * matching renderable series view model with a style key, and when no data series is given it
 * makes one. That data comes from GetRandomWalk, whose Y values GetXyDataSeries pairs with X
 * values 0 to Count-1. All calls share one seeded Random, so successive generated series continue
 * one sequence rather than repeating the same walk.
 */
using System;
using System.Linq;
using System.Windows;

using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Data.Numerics;
using System.Collections;
using System.Collections.Generic;

namespace SciChartSimpleControl.SciChartSurfaceControl.Model
{
    public enum SeriesTypes
    {
        Column, Impulse,  Line, Mountain, XyScatter
    }

    public static class ViewModelsFactory
    {
        /// <summary>
        /// Number of points in every generated random walk; a data series passed in is used at its
        /// own length.
        /// </summary>
        private const int Count = 50;
        #region Renderable Series

        /// <summary>
        /// The given dataSeries is used as is; only when it is null is a fresh walk built, shifted
        /// by valueShift. StyleKey names a style the view must provide. An integer cast to
        /// SeriesTypes outside the five names reaches the throw.
        /// </summary>
        public static IRenderableSeriesViewModel New(SeriesTypes type, double valueShift, IDataSeries dataSeries = null)
        {
            var data = dataSeries ?? GetXyDataSeries(GetRandomWalk(valueShift));
            switch (type)
            {
                case SeriesTypes.Column:
                    return new ColumnRenderableSeriesViewModel
                    {
                        DataSeries = data,
                        StyleKey = "ColumnStyle"
                    };
                case SeriesTypes.Impulse:
                    return new ImpulseRenderableSeriesViewModel
                    {
                        DataSeries = data,
                        StyleKey = "ImpulseStyle"
                    };
                case SeriesTypes.Line:
                    return new LineRenderableSeriesViewModel
                    {
                        DataSeries = data,
                        StyleKey = "LineStyle"
                    };
                case SeriesTypes.Mountain:
                    return new MountainRenderableSeriesViewModel
                    {
                        DataSeries = data,
                        StyleKey = "MountainStyle"
                    };
                case SeriesTypes.XyScatter:
                    return new XyScatterRenderableSeriesViewModel
                    {
                        DataSeries = data,
                        StyleKey = "ScatterStyle",
                        DrawNaNAs = LineDrawMode.ClosedLines,
                        ResamplingMode = ResamplingMode.None,
                    };
            }


            throw new NotImplementedException("Unsupported Series Type");
        }

        /// <summary>
        /// Fixed seed, so the generated values are the same on each run of the program.
        /// </summary>
        private static readonly Random Random = new Random(251916);
        private static double[] GetRandomWalk(double valueShift)
        {
            var last = 1.0;
            var data = new double[Count];
            for (var i = 0; i < Count; i++)
            {
                // Each step adds a value in [-0.498, 0.502); for example NextDouble 0.6 gives
                // +0.102.
                last += Random.NextDouble() - 0.498;
                // valueShift offsets the stored points but not last, so for the same random draws
                // the walk keeps its shape and only moves up or down.
                data[i] = last + valueShift;
            }
            return data;
        }

        private static IEnumerable<double> GetXValues(double[] data)
        {
            // X is simply the element index, one per data point.
            return Enumerable.Range(0, data.Length).Select(x => (double)x);
        }

        private static IXyDataSeries<double, double> GetXyDataSeries(double[] data)
        {
            var dataSeries = new XyDataSeries<double, double>();
            dataSeries.Append(GetXValues(data), data);
            return dataSeries;
        }
        #endregion
    }
}
