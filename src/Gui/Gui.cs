/*
 * Builds a tree of rectangular controls, each of which renders itself once into a cached bitmap.
 * Top-level controls sit in one shared static list and the others in their parent's Children, both
 * filled by CreateControl, and each Location is relative to the parent. Colours come from a Skin
 * taken from the nearest ancestor that has one, or from a new Aero preset. The Create helpers
 * build a window's title bar, drag strip and close button with Parent set, but they do not add
 * them to the tree.
 */
namespace Peldelia.Gui
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    public class GuiEventArgs : EventArgs
    {
    }

    public enum Style
    {
        None, Outline
    }

    /// <summary>A control of the GUI.</summary>
    public class Control
    {
        public static List<Control> Controls = new List<Control>();

        public List<Control> Children = new List<Control>();
        public Point Location;
        public Size Size = new Size(120, 20);
        public Control Parent;
        public Style Style;
        public bool GradientCreate = true;
        public LinearGradientMode GradientMode = LinearGradientMode.Vertical;
        public int Alpha = 255;
        public bool Visible = true;
        public event EventHandler<GuiEventArgs> Click;

        /// <summary>
        /// Only the Text setter clears this, so after changing Size, Skin, Style or the gradient
        /// fields, set it to null by hand or the old picture stays.
        /// </summary>
        public Bitmap Image; // null once stale

        string text = "";
        Skin skin;

        public string Text
        {
            get { return this.text; }
            set { this.text = value; this.Image = null; }
        }

        public Skin Skin
        {
            // Walks up the Parent chain to the first skin that was set; with none, GetPreset
            // builds a new Aero skin on every read.
            get { return this.skin ?? (this.Parent != null ? this.Parent.Skin : Skin.GetPreset(Skin.Preset.Aero)); }
            set { this.skin = value; }
        }

        /// <summary>
        /// Parent must be set before this call because it picks the list to join; calling it twice
        /// adds the control twice.
        /// </summary>
        public void CreateControl()
        {
            (this.Parent != null ? this.Parent.Children : Controls).Add(this);
        }

        public virtual void LoadImage()
        {
            Skin skin = this.Skin;
            Rectangle area = new Rectangle(Point.Empty, this.Size);
            this.Image = new Bitmap(area.Width, area.Height);
            using (Graphics graphics = Graphics.FromImage(this.Image))
            {
                if (this.GradientCreate)
                    graphics.FillRectangle(new LinearGradientBrush(area, skin.Top, skin.Bottom, this.GradientMode), area);
                else
                    graphics.Clear(skin.Top);
                // Drawn one pixel short because DrawRectangle covers width+1 by height+1 pixels,
                // so a 120×20 control gets its border on columns 0 and 119.
                if (this.Style == Style.Outline)
                    graphics.DrawRectangle(new Pen(skin.Border), 0, 0, area.Width - 1, area.Height - 1);
                graphics.DrawString(this.Text, SystemFonts.DefaultFont, new SolidBrush(skin.Text), 3, 3);
            }
        }

        public virtual void OnClick()
        {
            if (this.Click != null)
                this.Click(this, new GuiEventArgs());
        }
    }

    public class Window : Control
    {
    }

    public class Button : Control
    {
    }

    public class Label : Control
    {
    }

    public class InputBox : Control
    {
    }

    public class TickBox : Control
    {
        public TickBox()
        {
            this.Size = new Size(15, 15);
        }

        // The box's text is its tick mark.
        public bool Ticked
        {
            // Any non-empty text counts as ticked, and setting Ticked replaces Text, which also
            // clears the cached image so the mark is redrawn.
            get { return this.Text != ""; }
            set { this.Text = value ? "✓" : ""; }
        }

        public override void OnClick()
        {
            // Toggles before raising Click, so handlers see the new state.
            this.Ticked = !this.Ticked;
            base.OnClick();
        }
    }

    /// <summary>An area that draws nothing; dragging it moves its Parent.</summary>
    public class DragBox : Control
    {
        public override void LoadImage()
        {
            // A new bitmap starts fully transparent, so the strip shows whatever is drawn under
            // it.
            this.Image = new Bitmap(this.Size.Width, this.Size.Height);
        }
    }

    public class Skin
    {
        public enum Preset
        {
            Aero, Blue, Red
        }

        public Color Top, Bottom, Border, Text;

        public static Skin GetPreset(Preset preset)
        {
            // Rows are picked by the preset's numeric value (Aero 0, Blue 1, Red 2) and hold top,
            // bottom, border and text colours in that order; a value outside the enum throws
            // IndexOutOfRangeException.
            Color[] colors = new[]
            {
                new[] { Color.White, Color.LightSteelBlue, Color.SteelBlue, Color.Black },
                new[] { Color.RoyalBlue, Color.Navy, Color.MidnightBlue, Color.White },
                new[] { Color.Red, Color.DarkRed, Color.Maroon, Color.White }
            }[(int)preset];
            return new Skin { Top = colors[0], Bottom = colors[1], Border = colors[2], Text = colors[3] };
        }
    }

    public class Create
    {
        public Label TitleBar(Window window)
        {
            // The title is copied once, so later changes to window.Text do not reach the label.
            return new Label { Parent = window, Size = new Size(window.Size.Width, 20), Text = window.Text };
        }

        public DragBox DragBox(Window window)
        {
            // Covers the same 20-pixel strip as the title bar, and hit testing picks the last
            // control visited, so it must join window.Children after the label to get presses.
            return new DragBox { Parent = window, Size = new Size(window.Size.Width, 20) };
        }

        public Button CloseButton(Window window)
        {
            // Sits 2 pixels in from the right and top edges: for a 200-wide window it spans x 182
            // to 197.
            Button button = new Button { Parent = window, Location = new Point(window.Size.Width - 18, 2), Size = new Size(16, 16), Text = "x" };
            button.Click += (sender, e) => window.Visible = false;
            return button;
        }
    }
}
