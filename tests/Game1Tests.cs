namespace Peldelia.Examples.Example1
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Input;
    using Peldelia.Gui;
    using Xunit;

    /// <summary>Runs Game1 as Program does, with this component first: it sets the input of each frame, then closes the window.</summary>
    public class Game1Tests : GameComponent
    {
        const ButtonState Down = ButtonState.Pressed, Up = ButtonState.Released;
        Game1 game = new Game1();
        Action[] steps;
        int frame;

        public override void Update()
        {
            if (this.frame < this.steps.Length)
                this.steps[this.frame++]();
            else
                this.Game.Window.BeginInvoke(new Action(this.Game.Window.Close));
        }

        Bitmap Play(params Action[] steps)
        {
            Control.Controls.Clear();
            this.steps = steps;
            this.game.GameComponents.Insert(0, this);
            this.game.Run();
            return this.game.GraphicsDevice.BackBuffer;
        }

        static Action Pointer(int x, int y, ButtonState button)
        {
            return delegate { Mouse.State = new MouseState { X = x, Y = y, LeftButton = button }; };
        }

        static Action Hold(params Keys[] keys)
        {
            return delegate { Keyboard.Down = new HashSet<Keys>(keys); };
        }

        static Control WindowB(int child)
        {
            return child < 0 ? Control.Controls[1] : Control.Controls[1].Children[child];
        }

        [Fact]
        public void StartDrawsTestGuiOnCornflowerBlue()
        {
            Bitmap frame = this.Play();
            Assert.Equal(Color.CornflowerBlue.ToArgb(), frame.GetPixel(10, 10).ToArgb());
            Color red = frame.GetPixel(700, 300);
            Assert.True(red.R > 130 && red.G == 0 && red.B == 0);
            // Window b's own pixel, blended over the background by its Alpha of 200.
            Assert.InRange(frame.GetPixel(400, 370).G - (WindowB(-1).Image.GetPixel(300, 120).G * 200 + 149 * 55) / 255, -2, 2);
        }

        [Fact]
        public void DragMovesWindowByTitleBarAndRedBarFromInside()
        {
            this.Play(Pointer(150, 255, Down), Pointer(170, 285, Down), Pointer(170, 285, Up), Pointer(700, 400, Down), Pointer(690, 410, Down), Pointer(690, 410, Up));
            Assert.Equal(new Point(120, 280), WindowB(-1).Location);
            Assert.Equal(new Point(640, 60), Control.Controls[2].Location);
        }

        [Fact]
        public void ButtonToggleHidesWorkingProperly()
        {
            this.Play(Pointer(150, 320, Down), Pointer(150, 320, Up));
            Assert.False(WindowB(3).Visible);
        }

        [Fact]
        public void TickBoxFlipsTickAndRedBar()
        {
            this.Play(Pointer(240, 315, Down), Pointer(240, 315, Up));
            Assert.True(((TickBox)WindowB(4)).Ticked);
            Assert.False(Control.Controls[2].Visible);
        }

        [Fact]
        public void LabelSetsTickAndRedBarFollows()
        {
            this.Play(Pointer(300, 315, Down), Pointer(300, 315, Up), Pointer(300, 315, Down), Pointer(300, 315, Up));
            Assert.False(((TickBox)WindowB(4)).Ticked);
            Assert.False(Control.Controls[2].Visible);
        }

        [Fact]
        public void InputBoxTypesOnlyWhenFocused()
        {
            this.Play(Hold(Keys.Z), Pointer(150, 345, Down), Pointer(150, 345, Up), Hold(Keys.A), Hold(Keys.A, Keys.D0 + 1), Hold(Keys.Space), Hold(Keys.Back));
            Assert.Equal("A1", WindowB(6).Text);
        }

        [Fact]
        public void CloseButtonHidesWindow()
        {
            this.Play(Pointer(490, 258, Down), Pointer(490, 258, Up));
            Assert.False(WindowB(-1).Visible);
        }

        [Fact]
        public void F12SavesNumberedCapturesOncePerPress()
        {
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName);
            Bitmap frame = this.Play(Hold(Keys.F12), Hold(Keys.F12), Hold(), Hold(Keys.F12));
            Assert.False(File.Exists("screenshot2.png"));
            using (Bitmap saved = new Bitmap("screenshot1.png"))
            {
                Assert.Equal(ImageFormat.Png, saved.RawFormat);
                Assert.Equal(frame.Size, saved.Size);
                Assert.Equal(frame.GetPixel(700, 300), saved.GetPixel(700, 300));
            }
        }
    }
}
