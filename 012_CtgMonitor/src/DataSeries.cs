/*
 * Holds one chart line: its samples in insertion order, plus the colour, thickness and name used
 * to draw it.
 */
using System.Windows.Media;
using System.Collections.Generic;

namespace CtgMonitor
{
    public class DataSeries {
        private Brush lineColor;
        private double lineThickness = 1;
        private string seriesName = "Default Name";

        /// <summary>
        /// Starts with room for 5000 samples and grows past that as needed.
        /// </summary>
        private List<double> samples = new List<double>(5000);

        public DataSeries()
        {
            LineColor = Brushes.Black;
        }

        public void AddSample(double val)
        {
            samples.Add(val);
        }

        public void Clear()
        {
            samples.Clear();        
        }
        
        /// <summary>
        /// Each read copies the whole list into a new array, so its cost grows with SampleNo.
        /// SampleNo gives the count without copying.
        /// </summary>
        public double[] Samples
        {
            get { return samples.ToArray(); }
        }

        public int SampleNo
        {
            get { return samples.Count; }
        }

        public Brush LineColor
        {
            get { return lineColor; }
            set { lineColor = value; }
        }

        public double LineThickness
        {
            get { return lineThickness; }
            set { lineThickness = value; }
        }
        public string SeriesName
        {
            get { return seriesName; }
            set { seriesName = value; }
        }
    }
}
