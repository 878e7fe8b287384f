/*
 * Joins the control tree to the game loop. Each Update finds the topmost visible control under the
 * pointer and turns press and release into clicks, focus, window drags and typing into a focused
 * InputBox. Each Draw paints every visible control's cached bitmap onto the back buffer in tree
 * order, rebuilding any that is null. ScreenCapture saves the back buffer on each new press of its
 * key.
 */
namespace Peldelia.Xna
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Peldelia.Gui;

    /// <summary>Draws the controls and hands them the mouse and keys.</summary>
    public class GuiComponent : GameComponent
    {
        MouseState mouse;
        KeyboardState keys = new KeyboardState();
        Control pressed, focus;

        public override void Update()
        {
            MouseState mouse = Mouse.GetState();
            Control under = null;
            // Visit goes in drawing order and the last hit wins, so the control drawn on top is
            // picked.
            this.Visit(Control.Controls, Point.Empty, (control, at) => under = new Rectangle(at, control.Size).Contains(mouse.X, mouse.Y) ? control : under);
            // On release, a click fires only if the control under the pointer is the one pressed.
            // A new press makes that control pressed and focused, or clears focus over empty
            // space. While held on a DragBox, its Parent follows the pointer: moving from
            // (150,255) to (170,285) shifts it by (20,30).
            if (mouse.LeftButton == ButtonState.Released)
            {
                if (under != null && under == this.pressed)
                    under.OnClick();
                this.pressed = null;
            }
            else if (this.mouse.LeftButton == ButtonState.Released)
                this.pressed = this.focus = under;
            else if (this.pressed is DragBox)
                this.pressed.Parent.Location += new Size(mouse.X - this.mouse.X, mouse.Y - this.mouse.Y);
            this.mouse = mouse;

            KeyboardState keys = Keyboard.GetState();
            InputBox box = this.focus as InputBox;
            // A key types only on the frame it goes down, and only codes up to Z are checked.
            // Letters arrive as capitals because their codes 65 to 90 are the ASCII capitals.
            for (Keys key = 0; key <= Keys.Z; key++)
                if (box != null && keys.IsKeyDown(key) && !this.keys.IsKeyDown(key))
                {
                    if (key == Keys.Back && box.Text.Length > 0)
                        box.Text = box.Text.Remove(box.Text.Length - 1);
                    else if (key == Keys.Space || char.IsLetterOrDigit((char)key))
                        box.Text += (char)key;
                }
            this.keys = keys;
        }

        public override void Draw()
        {
            using (Graphics graphics = Graphics.FromImage(this.Game.GraphicsDevice.BackBuffer))
                this.Visit(Control.Controls, Point.Empty, (control, at) =>
                {
                    if (control.Image == null)
                        control.LoadImage();
                    ImageAttributes attributes = new ImageAttributes();
                    // A new ColorMatrix is the identity, and Matrix33 scales alpha, so an Alpha of
                    // 200 draws at 200/255, about 78% opacity.
                    attributes.SetColorMatrix(new ColorMatrix { Matrix33 = control.Alpha / 255f });
                    graphics.DrawImage(control.Image, new Rectangle(at, control.Size), 0, 0, control.Size.Width, control.Size.Height, GraphicsUnit.Pixel, attributes);
                });
        }

        // The visible controls at their place on the screen, in drawing order.
        void Visit(List<Control> controls, Point origin, Action<Control, Point> visit)
        {
            foreach (Control control in controls)
                if (control.Visible)
                {
                    // A window at (100,250) with a child at (10,30) puts the child at (110,280); a
                    // hidden control skips its whole subtree.
                    Point at = origin + (Size)control.Location;
                    visit(control, at);
                    this.Visit(control.Children, at, visit);
                }
        }
    }

    /// <summary>Saves the last frame shown when the capture key is pressed.</summary>
    public class ScreenCapture : GameComponent
    {
        public Keys CaptureKey;
        public ImageFileFormat FileFormat;
        public string FileName;
        public bool IncrementFileName;
        bool down;

        public override void Update()
        {
            bool down = Keyboard.GetState().IsKeyDown(this.CaptureKey);
            if (down && !this.down)
            {
                string format = this.FileFormat.ToString(), extension = "." + format.ToLower();
                int number = 0;
                // Takes the lowest unused number from 0, so with FileName "shot" the first capture
                // is shot0.png and the next shot1.png.
                while (this.IncrementFileName && File.Exists(this.FileName + number + extension))
                    number++;
                string file = this.FileName + (this.IncrementFileName ? number.ToString() : "") + extension;
                // The enum's name, such as Png, is converted by name to the matching
                // System.Drawing ImageFormat.
                this.Game.GraphicsDevice.BackBuffer.Save(file, (ImageFormat)new ImageFormatConverter().ConvertFromString(format));
            }
            this.down = down;
        }
    }
}
