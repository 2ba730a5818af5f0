using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace LorneRo.Tests
{
    // The real game, started as Main starts it, in a window under Xvfb. A cell's id is column + 9*layer + 3*row,
    // a piece's key "column,layer,row".
    public class GameTests
    {
        // Starts the game and runs its first frame; like Main's game it resumes savegame.dat where there is one
        static OXOGame Start()
        {
            OXOGame game = new OXOGame();
            game.RunOneFrame();
            return game;
        }

        // Writes savegame.dat as the game leaves a game in progress: pieces are keys separated by spaces
        static void Save(string player, string opponent, int level, int maxmoves, int marker)
        {
            using (BinaryWriter bw = new BinaryWriter(File.Create("savegame.dat")))
            {
                foreach (string pieces in new[] { player, opponent })
                {
                    string[] keys = pieces.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
                    bw.Write(keys.Length);
                    foreach (string key in keys)
                        bw.Write(key);
                }
                bw.Write(level);
                bw.Write(maxmoves);
                bw.Write(marker);
            }
        }

        // What only the screen shows is read from the game's own fields
        static T Get<T>(OXOGame game, string field)
        {
            return (T)typeof(OXOGame).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
        }

        [Fact]
        public void The_game_starts_at_the_menu_in_its_window()
        {
            File.Delete("savegame.dat");
            using (OXOGame game = Start())
            {
                Assert.Equal(1024, game.GraphicsDevice.PresentationParameters.BackBufferWidth);
                Assert.Equal(768, game.GraphicsDevice.PresentationParameters.BackBufferHeight);
                Assert.True(Get<bool>(game, "menushow"));
                Assert.False(Get<bool>(game, "gamemode"));
            }
        }

        [Fact]
        public void The_cell_under_the_cursor_is_picked()
        {
            Save("", "", 1, 27, 1);
            using (OXOGame game = Start())
            {
                const int cell = 11;
                Vector3 centre = Get<Matrix[]>(game, "modelWorldTransforms")[cell].Translation;
                Vector3 screen = game.GraphicsDevice.Viewport.Project(centre, Get<Matrix>(game, "projectionMatrix"),
                    Get<Matrix>(game, "viewMatrix"), Matrix.Identity);
                Mouse.SetPosition((int)screen.X, (int)screen.Y);
                // The cursor takes the mouse's position in one frame, picking reads it in the next
                game.RunOneFrame();
                game.RunOneFrame();
                Assert.Equal(cell, Get<int>(game, "pickedModelId"));
                // The triangle drawn under the cursor is one of that cell's
                foreach (VertexPositionColor corner in Get<VertexPositionColor[]>(game, "pickedTriangle"))
                {
                    Assert.Equal(centre.Y, corner.Position.Y, 3);
                    Assert.InRange(Vector3.Distance(corner.Position, centre), 0.1f, 0.35f);
                }
            }
        }
    }
}
