namespace Peldelia.Xna
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Input;
    using Peldelia.Gui;

    /// <summary>Draws the controls on the back buffer and hands them the mouse and keys.</summary>
    public class GuiComponent : GameComponent
    {
        MouseState mouse;
        KeyboardState keys;
        Control pressed;
        Control focus;

        public override void Update()
        {
            MouseState mouse = Mouse.GetState();
            Control under = this.Find(Control.Controls, new Point(mouse.X, mouse.Y));
            if (mouse.LeftButton == ButtonState.Released)
            {
                // A release over the pressed control is a click.
                if (this.pressed != null && this.pressed == under)
                    this.pressed.OnClick();
                this.pressed = null;
            }
            else if (this.mouse.LeftButton == ButtonState.Released)
                this.pressed = this.focus = under;
            else if (this.pressed is DragBox)
                this.pressed.Parent.Location += new Size(mouse.X - this.mouse.X, mouse.Y - this.mouse.Y);
            this.mouse = mouse;

            KeyboardState keys = Keyboard.GetState();
            InputBox box = this.focus as InputBox;
            foreach (Keys key in keys.GetPressedKeys())
                if (box != null && !this.keys.IsKeyDown(key))
                {
                    if (key == Keys.Back && box.Text.Length > 0)
                        box.Text = box.Text.Remove(box.Text.Length - 1);
                    else if (key == Keys.Space || key >= Keys.D0 && key <= Keys.D9 || key >= Keys.A && key <= Keys.Z)
                        box.Text += (char)key;
                }
            this.keys = keys;
        }

        /// <summary>The topmost visible control at the point, taken relative to the controls' parent.</summary>
        Control Find(List<Control> controls, Point point)
        {
            Control found = null;
            foreach (Control control in controls)
                if (control.Visible && new Rectangle(control.Location, control.Size).Contains(point))
                    found = this.Find(control.Children, point - (Size)control.Location) ?? control;
            return found;
        }

        public override void Draw()
        {
            using (Graphics graphics = Graphics.FromImage(this.Game.GraphicsDevice.BackBuffer))
                this.Draw(graphics, Control.Controls, Point.Empty);
        }

        /// <summary>Draws each visible control, blended by its Alpha, then its children over it.</summary>
        void Draw(Graphics graphics, List<Control> controls, Point origin)
        {
            foreach (Control control in controls)
                if (control.Visible)
                {
                    if (control.Image == null)
                        control.LoadImage();
                    Point at = origin + (Size)control.Location;
                    ImageAttributes attributes = new ImageAttributes();
                    attributes.SetColorMatrix(new ColorMatrix { Matrix33 = control.Alpha / 255f });
                    graphics.DrawImage(control.Image, new Rectangle(at, control.Size), 0, 0, control.Size.Width, control.Size.Height, GraphicsUnit.Pixel, attributes);
                    this.Draw(graphics, control.Children, at);
                }
        }
    }
}
