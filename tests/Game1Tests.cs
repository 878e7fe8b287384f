/*
 * Runs the game for a scripted number of frames per test, sets the mouse and keyboard at the start
 * of each frame, and then checks the final back buffer, control positions, visibility, typed text
 * or saved files. The static control list is cleared first because it outlives each game.
 */
namespace Peldelia.Examples.Example1
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Input;
    using Peldelia.Gui;
    using Xunit;

    /// <summary>Runs Game1, this component first: it sets each frame's input.</summary>
    public class Game1Tests : GameComponent
    {
        Game1 game = new Game1();
        Action[] steps;
        int frame;

        public override void Update()
        {
            // One step runs per Update; the Update after the last step disposes the game, which
            // closes its window and ends Run.
            if (this.frame < this.steps.Length)
                this.steps[this.frame++]();
            else
                this.Game.Dispose();
        }

        Bitmap Play(params Action[] steps)
        {
            Control.Controls.Clear();
            this.steps = steps;
            // Index 0 puts this Update ahead of the other components in UpdateComponents' order,
            // so input is set before the GUI reads it.
            this.game.GameComponents.Insert(0, this);
            this.game.Run();
            return this.game.GraphicsDevice.BackBuffer;
        }

        static Action Step(int x, int y, bool pressed, params Keys[] keys)
        {
            // Replaces the whole held-key set, so a key missing from the next step counts as
            // released.
            return delegate { Mouse.State = new MouseState { X = x, Y = y, LeftButton = pressed ? ButtonState.Pressed : ButtonState.Released }; Keyboard.Down = new HashSet<Keys>(keys); };
        }

        [Fact]
        public void StartDrawsTestGuiOnCornflowerBlue()
        {
            Bitmap frame = this.Play(Step(0, 0, false));
            Assert.Equal(Color.CornflowerBlue.ToArgb(), frame.GetPixel(10, 10).ToArgb());
            Color red = frame.GetPixel(700, 300);
            Assert.True(red.R > 130 && red.G + red.B == 0);
            // window b's navy, blended by its Alpha of 200
            Assert.InRange(frame.GetPixel(400, 370).G, 30, 45);
        }

        [Fact]
        public void DragMovesWindowByTitleBarAndRedBarFromInside()
        {
            // If each press lands on a drag strip, the first drag moves by (20,30) and the second
            // by (-10,10), so the asserted spots mean the window started at (100,250) and the red
            // bar at (650,50).
            this.Play(Step(150, 255, true), Step(170, 285, true), Step(170, 285, false), Step(700, 400, true), Step(690, 410, true));
            Assert.Equal(new Point(120, 280), Control.Controls[1].Location);
            Assert.Equal(new Point(640, 60), Control.Controls[2].Location);
        }

        [Theory]
        [InlineData(150, 320, 1, true, false, true, false)] // "Button toggle"
        [InlineData(240, 315, 1, true, true, false, true)] // tick box
        [InlineData(300, 315, 2, true, true, false, false)] // label
        [InlineData(490, 258, 1, false, true, true, false)] // close button
        public void ClickingAControlDoesItsJob(int x, int y, int clicks, bool b, bool button3, bool red, bool ticked)
        {
            Action press = Step(x, y, true), release = Step(x, y, false);
            // With two clicks the frames are press, release, press, release; with one, the third
            // frame repeats the release, which clicks nothing because no control is pressed.
            this.Play(press, release, clicks > 1 ? press : release, release);
            Control window = Control.Controls[1];
            Assert.Equal(new[] { b, button3, red, ticked }, new[] { window.Visible, window.Children[3].Visible, Control.Controls[2].Visible, ((TickBox)window.Children[4]).Ticked });
        }

        [Fact]
        public void InputBoxTypesNewKeysOnlyWhenFocused()
        {
            // Z is already down when the box gains focus, so it never types. Space then gives " ",
            // '1' (49) comes before 'A' (65) in the key loop to give " 1A", and Back leaves " 1".
            this.Play(Step(0, 0, false, Keys.Z), Step(150, 345, true, Keys.Z), Step(0, 0, false, Keys.Z, Keys.Space), Step(0, 0, false, (Keys)'A', (Keys)'1'), Step(0, 0, false, Keys.Back));
            Assert.Equal(" 1", Control.Controls[1].Children[6].Text);
        }

        [Fact]
        public void F12SavesNumberedCapturesOncePerPress()
        {
            Array.ForEach(Directory.GetFiles(".", "screenshot*"), File.Delete);
            // F12 goes down fresh on frames one and four only, since frame two holds it, so
            // exactly two captures are saved, numbered from 0.
            Bitmap frame = this.Play(Step(0, 0, false, Keys.F12), Step(0, 0, false, Keys.F12), Step(0, 0, false), Step(0, 0, false, Keys.F12));
            Assert.False(File.Exists("screenshot2.png"));
            Bitmap saved = new Bitmap("screenshot1.png");
            Assert.Equal(System.Drawing.Imaging.ImageFormat.Png, saved.RawFormat);
            Assert.Equal(frame.Size, saved.Size);
            Assert.Equal(frame.GetPixel(700, 300), saved.GetPixel(700, 300));
        }
    }
}
