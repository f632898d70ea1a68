// Stand-in for the IndicatorWidget control of the PerpetuumSoft Instrumentation library: it shows the
// instrument model of InstrumentationStream, scaled by ZoomScale, and redraws when the model changes.
using System.Drawing;
using System.Windows.Forms;
using PerpetuumSoft.Instrumentation.Model;

namespace PerpetuumSoft.Instrumentation.Windows.Forms
{
    public class IndicatorWidget : UserControl
    {
        Instrument instrument = new Instrument();
        string instrumentationStream;
        double zoomScale = 1.0;

        public IndicatorWidget()
        {
            DoubleBuffered = true;
        }

        public bool HideFocusRectangle { get; set; }
        public double Maximum { get; set; }
        public double Minimum { get; set; }
        public string SliderName { get; set; }

        public Instrument Instrument
        {
            get { return instrument; }
        }

        public string InstrumentationStream
        {
            get { return instrumentationStream; }
            set
            {
                instrumentationStream = value;
                instrument = Instrument.Parse(value);
                instrument.Changed += delegate { Invalidate(); };
                Invalidate();
            }
        }

        public double ZoomScale
        {
            get { return zoomScale; }
            set
            {
                zoomScale = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The topmost visible element under a point of the control, or null.
        /// </summary>
        public Element GetElementAt(int x, int y)
        {
            return instrument.ElementAt(new PointF((float)(x / zoomScale), (float)(y / zoomScale)));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.ScaleTransform((float)zoomScale, (float)zoomScale);
            instrument.Draw(e.Graphics);
        }
    }
}
