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
        None,
        Outline
    }

    /// <summary>A control of the GUI: its place, its children and its look, drawn into Image.</summary>
    public class Control
    {
        /// <summary>The controls without a parent, in creation order.</summary>
        public static List<Control> Controls = new List<Control>();

        static Font font = new Font(FontFamily.GenericSansSerif, 8f);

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

        /// <summary>The look as last loaded; null once it is stale.</summary>
        public Bitmap Image;

        string text = "";
        Skin skin;

        public string Text
        {
            get { return this.text; }
            set { this.text = value; this.Image = null; }
        }

        public Skin Skin
        {
            get { return this.skin ?? (this.Parent != null ? this.Parent.Skin : Skin.GetPreset(Skin.Preset.Aero)); }
            set { this.skin = value; }
        }

        public void CreateControl()
        {
            (this.Parent != null ? this.Parent.Children : Controls).Add(this);
        }

        public void LoadImage()
        {
            this.Image = new Bitmap(this.Size.Width, this.Size.Height);
            using (Graphics graphics = Graphics.FromImage(this.Image))
                this.Paint(graphics, this.Skin);
        }

        protected virtual void Paint(Graphics graphics, Skin skin)
        {
            Rectangle area = new Rectangle(Point.Empty, this.Size);
            if (this.GradientCreate)
                graphics.FillRectangle(new LinearGradientBrush(area, skin.Top, skin.Bottom, this.GradientMode), area);
            else
                graphics.Clear(skin.Top);
            if (this.Style == Style.Outline)
                graphics.DrawRectangle(new Pen(skin.Border), 0, 0, area.Width - 1, area.Height - 1);
            graphics.DrawString(this.Text, font, new SolidBrush(skin.Text), 3, 3);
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

    /// <summary>A small square whose click flips Ticked before Click is raised.</summary>
    public class TickBox : Control
    {
        bool ticked;

        public TickBox()
        {
            this.Size = new Size(15, 15);
        }

        public bool Ticked
        {
            get { return this.ticked; }
            set { this.ticked = value; this.Image = null; }
        }

        protected override void Paint(Graphics graphics, Skin skin)
        {
            base.Paint(graphics, skin);
            if (this.ticked)
                graphics.DrawLines(new Pen(skin.Text, 2f), new Point[] { new Point(3, 7), new Point(6, 11), new Point(12, 3) });
        }

        public override void OnClick()
        {
            this.Ticked = !this.Ticked;
            base.OnClick();
        }
    }

    /// <summary>An area that draws nothing; the GUI moves its Parent while it is dragged.</summary>
    public class DragBox : Control
    {
        protected override void Paint(Graphics graphics, Skin skin)
        {
        }
    }

    /// <summary>The colours of a control: a gradient from Top to Bottom, a border and text.</summary>
    public class Skin
    {
        public enum Preset
        {
            Aero,
            Blue,
            Red
        }

        public Color Top;
        public Color Bottom;
        public Color Border;
        public Color Text;

        public static Skin GetPreset(Preset preset)
        {
            switch (preset)
            {
                case Preset.Blue:
                    return new Skin { Top = Color.RoyalBlue, Bottom = Color.Navy, Border = Color.MidnightBlue, Text = Color.White };
                case Preset.Red:
                    return new Skin { Top = Color.Red, Bottom = Color.DarkRed, Border = Color.Maroon, Text = Color.White };
                default:
                    return new Skin { Top = Color.White, Bottom = Color.LightSteelBlue, Border = Color.SteelBlue, Text = Color.Black };
            }
        }
    }
}
