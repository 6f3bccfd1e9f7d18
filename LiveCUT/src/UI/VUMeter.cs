/*
 * Draws a vertical level bar for a signal in dBFS inside a padded area, with a horizontal line at
 * ThresholdDb. The bar fills from the bottom in proportion to where ValueDb falls between
 * MinValueDb and MaxValueDb. Most setters store the value and call Invalidate only when it
 * changes. OnPaint reads the fields directly, so the repaint that Invalidate causes shows the new
 * values. Double buffering and ResizeRedraw make each change or resize a full repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace LiveCUT.UI
{
    /// <summary>
    /// Представляет элемент управления для отображения уровня звука в стиле VU-метра.
    /// Отображает вертикальную шкалу уровня с линией порога и настраиваемыми цветами.
    /// </summary>
    public partial class VUMeter : UserControl
    {
        /// <summary>
        /// Минимальное значение шкалы в dBFS. По умолчанию -60 dBFS.
        /// </summary>
        [DefaultValue(-60.0)]
        [Description("Минимальное значение шкалы в dBFS.")]
        public double MinValueDb
        {
            get => _minValueDb;
            set
            {
                if (_minValueDb != value)
                {
                    _minValueDb = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Максимальное значение шкалы в dBFS. По умолчанию 0 dBFS.
        /// </summary>
        [DefaultValue(0.0)]
        [Description("Максимальное значение шкалы в dBFS.")]
        public double MaxValueDb
        {
            get => _maxValueDb;
            set
            {
                if (_maxValueDb != value)
                {
                    _maxValueDb = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Уровень порога в dBFS. По умолчанию -35 dBFS.
        /// </summary>
        [DefaultValue(-35.0)]
        [Description("Уровень порога в dBFS.")]
        public double ThresholdDb
        {
            get => _thresholdDb;
            set
            {
                // The clamp uses the bounds in force at this moment, and later changes to
                // MinValueDb or MaxValueDb do not re-clamp it. Changes of 0.01 dB or less are
                // ignored, so setting -35.005 over -35 causes no repaint.
                double clampedValue = Math.Max(_minValueDb, Math.Min(_maxValueDb, value));
                if (Math.Abs(_thresholdDb - clampedValue) > 0.01)
                {
                    _thresholdDb = clampedValue;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Текущее значение уровня сигнала в dBFS.
        /// </summary>
        [Browsable(false)]
        public double ValueDb
        {
            get => _currentValueDb;
            set
            {
                // Only a floor is applied, 10 dB under the scale minimum: with the default -60, an
                // input of -100 is stored as -70. Values above MaxValueDb are kept and are capped
                // only when drawn. Changes within 0.01 dB skip the repaint, so tiny level
                // fluctuations cause no redraw.
                double clampedValue = Math.Max(_minValueDb - 10.0, value);
                if (Math.Abs(_currentValueDb - clampedValue) > 0.01)
                {
                    _currentValueDb = clampedValue;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Цвет индикатора уровня.
        /// </summary>
        [DefaultValue(typeof(Color), "46, 204, 113")]
        [Description("Цвет индикатора уровня.")]
        public Color BarColor
        {
            get => _barColor;
            set
            {
                if (_barColor != value)
                {
                    _barColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Цвет линии порога.
        /// </summary>
        [DefaultValue(typeof(Color), "231, 76, 60")]
        [Description("Цвет линии порога.")]
        public Color ThresholdColor
        {
            get => _thresholdColor;
            set
            {
                if (_thresholdColor != value)
                {
                    _thresholdColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Цвет индикатора пика.
        /// </summary>
        [DefaultValue(typeof(Color), "OrangeRed")]
        [Description("Цвет индикатора пика.")]
        public Color PeakColor
        {
            get => _peakColor;
            set
            {
                _peakColor = value;
                Invalidate();
            }
        }

        private double _minValueDb = -60.0;
        private double _maxValueDb = 0.0;
        private double _thresholdDb = -35.0;
        /// <summary>
        /// Starts below the -70 floor that ValueDb would allow, so the bar is empty until a value
        /// is set.
        /// </summary>
        private double _currentValueDb = -100.0;
        private Color _barColor = Color.FromArgb(46, 204, 113);
        private Color _thresholdColor = Color.FromArgb(231, 76, 60);
        private Color _peakColor = Color.OrangeRed;

        /// <summary>
        /// Инициализирует VU-метр с настройками отображения по умолчанию.
        /// </summary>
        public VUMeter()
        {
            InitializeComponent();
            // Double buffering avoids flicker as the whole area is cleared and repainted each
            // time, and ResizeRedraw repaints everything after a size change so the bar and line
            // are rescaled.
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.FromArgb(245, 247, 248);
            Padding = new Padding(2);
        }

        /// <summary>
        /// Перерисовывает элемент управления, отображая текущий уровень сигнала.
        /// </summary>
        /// <param name="e">Аргументы события перерисовки.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

            g.Clear(BackColor);

            Rectangle clientRect = ClientRectangle;
            Rectangle drawingRect = new Rectangle(
                clientRect.Left + Padding.Left,
                clientRect.Top + Padding.Top,
                clientRect.Width - Padding.Left - Padding.Right,
                clientRect.Height - Padding.Top - Padding.Bottom);

            // Only the background is drawn when the padding takes up the whole control, for
            // example a width of 4 with 2 pixels of padding on each side.
            if (drawingRect.Width <= 0 || drawingRect.Height <= 0)
                return;

            using Brush barBrush = new SolidBrush(_barColor);
            using Pen thresholdPen = new Pen(_thresholdColor, 2f);

            double range = MaxValueDb - MinValueDb;
            // A zero or inverted scale, with MaxValueDb not above MinValueDb, falls back to a 60
            // dB span so the divisions below stay finite.
            if (range <= 0) range = 60.0;

            // Worked example with the defaults and a 100-pixel area: ValueDb -15 gives (-15 + 60)
            // / 60 = 0.75, so the bar is 75 px tall and starts 75 px above the bottom. Values
            // outside the scale clamp to an empty or a full bar.
            double valueFraction = (_currentValueDb - MinValueDb) / range;
            valueFraction = Math.Max(0.0, Math.Min(1.0, valueFraction));

            // The cast truncates, so the bar never exceeds the area. A fraction worth less than
            // one pixel gives height 0, which the check below skips.
            int barHeight = (int)(drawingRect.Height * valueFraction);
            int barY = drawingRect.Bottom - barHeight;

            if (barHeight > 0)
            {
                Rectangle barRect = new Rectangle(drawingRect.Left, barY, drawingRect.Width, barHeight);
                g.FillRectangle(barBrush, barRect);
            }

            // The line is skipped when the threshold lies outside the scale, which can happen
            // after the bounds change because the setter does not re-clamp. With the defaults, -35
            // gives 25/60 ≈ 0.417, which is 41 px above the bottom in a 100-pixel area.
            if (ThresholdDb >= MinValueDb && ThresholdDb <= MaxValueDb)
            {
                double thresholdFraction = (ThresholdDb - MinValueDb) / range;
                thresholdFraction = Math.Max(0.0, Math.Min(1.0, thresholdFraction));
                int thresholdY = drawingRect.Bottom - (int)(drawingRect.Height * thresholdFraction);
                g.DrawLine(thresholdPen, drawingRect.Left, thresholdY, drawingRect.Right, thresholdY);
            }
        }
    }
}
