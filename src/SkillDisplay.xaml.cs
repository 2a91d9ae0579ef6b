/*
 * Code-behind for a control that shows one skill's title and description, colours the title by
 * skill kind, and makes a help panel act as a button. Hovering the panel swaps the fill of a
 * background ellipse. A left click released over it raises ClickHelp with the control itself as
 * sender.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Shock.RPG;

namespace Shock
{
    public partial class SkillDisplay : UserControl
    {
        public delegate void ClickHelpHandler(SkillDisplay sender);
        /// <summary>
        /// Raised only on mouse-up over the help panel, and only when at least one handler is
        /// attached.
        /// </summary>
        public event ClickHelpHandler ClickHelp;

        private Brush _brushPositive = new SolidColorBrush(Color.FromArgb(0xFF, 0x90, 0xEE, 0x90));
        private Brush _brushNegative = new SolidColorBrush(Color.FromArgb(0xFF, 0xFA, 0x80, 0x72));
        private Brush _brushNeutral = new SolidColorBrush(Color.FromArgb(0xFF, 0xD3, 0xD3, 0xD3));

        /// <summary>
        /// The title brush changes only when the setter runs, so the title keeps its XAML
        /// foreground until SkillType is assigned, even though this field starts as Positive.
        /// </summary>
        private SkillType _skillType = SkillType.Positive;
        /// <summary>
        /// Alpha 159 of 255 makes both ellipse fills partly transparent.
        /// </summary>
        private SolidColorBrush _ellipseBgNormal = new SolidColorBrush(Color.FromArgb(159, 102, 102, 255));
        private SolidColorBrush _ellipseBgSelected = new SolidColorBrush(Color.FromArgb(159, 202, 202, 255));


        public SkillType SkillType
        {
            get { return _skillType; }
            set
            { 
                _skillType = value;

                // Any value other than these three leaves the previous foreground in place.
                switch (_skillType)
                {
                    case SkillType.Positive:
                        textSkill.Foreground = _brushPositive;
                        break;

                    case SkillType.Negative:
                        textSkill.Foreground = _brushNegative;
                        break;

                    case SkillType.Neutral:
                        textSkill.Foreground = _brushNeutral;
                        break;

                    default:
                        break;
                }
            }
        }

        public String Title
        {
            get { return textSkill.Text; }
            set { textSkill.Text = value; }
        }

        public String Description
        {
            get { return textDescription.Text; }
            set { textDescription.Text = value; }
        }

        public SkillDisplay()
        {
            InitializeComponent();
        }

        private void panelHelp_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (ClickHelp != null)
                ClickHelp(this);

            // Marking the release handled stops it from bubbling to ancestor elements.
            e.Handled = true;
        }

        private void panelHelp_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The press is handled as well, so neither half of the click reaches parent elements.
            e.Handled = true; 
        }

        private void panelHelp_MouseEnter(object sender, MouseEventArgs e)
        {
            ellipseBg.Fill = _ellipseBgSelected;
        }

        private void panelHelp_MouseLeave(object sender, MouseEventArgs e)
        {
            // The normal fill is assigned only here, so before the first hover the ellipse keeps
            // whatever fill the XAML gives it.
            ellipseBg.Fill = _ellipseBgNormal;
        }
    }
}
