using System;

namespace NBSCLib
{
    /// <summary>
    /// The three coefficients of the tape equaliser. Setting any of them raises Change.
    /// </summary>
    public class TapeEqFilter
    {
        private double a, b, c;

        public event EventHandler Change;

        public double A
        {
            get { return a; }
            set { a = value; OnChange(); }
        }

        public double B
        {
            get { return b; }
            set { b = value; OnChange(); }
        }

        public double C
        {
            get { return c; }
            set { c = value; OnChange(); }
        }

        protected void OnChange()
        {
            Change?.Invoke(this, EventArgs.Empty);
        }
    }
}
