using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
                    string[] keys = pieces.Split(' ', StringSplitOptions.RemoveEmptyEntries);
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

        // Leaves the game as Main does, where Run raises Exiting as it ends. Run itself can't be called on a
        // second game in one process (the GL driver crashes), so Exiting is raised the way Run raises it.
        static void Leave(OXOGame game)
        {
            typeof(Game).GetMethod("OnExiting", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(game, new object[] { game, EventArgs.Empty });
            game.Dispose();
        }

        // The grid cell that each piece stands on, in the order the pieces were placed
        static int[] Cells(OXOGame game)
        {
            Matrix[] grid = Get<Matrix[]>(game, "modelWorldTransforms");
            return Get<List<Matrix>>(game, "modelWorldTransformsPlay").Select(piece =>
                Array.FindIndex(grid, cell => Vector3.Distance(cell.Translation, piece.Translation) < 0.001f)).ToArray();
        }

        // Wins, draws and losses, as DrawScores shows them
        static int[] Scores(OXOGame game)
        {
            return new[] { Get<int>(game, "wins"), Get<int>(game, "draws"), Get<int>(game, "loss") };
        }

        static void Play(OXOGame game, int cell)
        {
            game.AddItem(game.Content.Load<Model>("o"), cell, true);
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

        [Fact]
        public void A_piece_takes_a_free_cell_and_the_opponent_answers()
        {
            File.Delete("savegame.dat");
            using (OXOGame game = Start())
            {
                Play(game, 11);
                int[] cells = Cells(game);
                Assert.Equal(2, cells.Length);
                Assert.Equal(11, cells[0]);
                Assert.InRange(cells[1], 0, 26);
                Assert.NotEqual(11, cells[1]);
                Assert.Equal(new[] { "2,1,0" }, Get<List<string>>(game, "playerpieces"));
                Assert.Same(game.Content.Load<Model>("x"), Get<List<Model>>(game, "modelsPlay")[1]);
                Play(game, 11);
                Assert.Equal(cells, Cells(game));
            }
        }

        [Fact]
        public void Level_2_blocks_and_level_3_first_completes_its_own_line()
        {
            Save("0,0,0", "2,1,2", 2, 27, 1);
            using (OXOGame game = Start())
            {
                Play(game, 3);
                Assert.Contains("0,0,2", Get<List<string>>(game, "opppieces"));
            }
            Save("0,0,0", "2,2,0 2,2,1", 3, 27, 1);
            using (OXOGame game = Start())
            {
                Play(game, 3);
                Assert.Equal(new[] { "2,2,0", "2,2,1", "2,2,2" }, Get<List<string>>(game, "opppieces"));
            }
        }

        [Fact]
        public void A_line_wins_the_opponents_line_loses_and_the_last_piece_draws()
        {
            Save("0,0,0 0,0,1", "2,2,2", 1, 27, 1);
            using (OXOGame game = Start())
            {
                Play(game, 6);
                game.RunOneFrame();
                Assert.Equal(new[] { 1, 0, 0 }, Scores(game));
            }
            Save("0,0,0", "1,0,0 1,1,1", 3, 27, 1);
            using (OXOGame game = Start())
            {
                game.OppMove();
                game.RunOneFrame();
                Assert.Equal(new[] { 0, 0, 1 }, Scores(game));
            }
            // Nine pieces with no line to complete: the opponent's answer is the tenth
            Save("0,0,2 0,1,1 2,0,0 2,2,0", "0,1,0 0,2,2 1,1,2 1,2,0", 1, 10, 1);
            using (OXOGame game = Start())
            {
                Play(game, 8);
                game.RunOneFrame();
                Assert.Equal(new[] { 0, 1, 0 }, Scores(game));
            }
            // A line made with the tenth piece is the result alone, not a draw as well
            Save("1,2,2 0,1,1 1,0,2 1,2,0", "2,2,0 2,2,1 0,2,1 2,0,0", 3, 10, 1);
            using (OXOGame game = Start())
            {
                Play(game, 6);
                game.RunOneFrame();
                Assert.Equal(new[] { 0, 0, 1 }, Scores(game));
            }
        }

        [Fact]
        public void Leaving_a_game_saves_it_and_the_next_start_resumes_it()
        {
            Save("0,0,0 0,0,1", "1,1,1", 3, 20, 2);
            Leave(Start());
            OXOGame game = Start();
            Assert.Equal(new[] { 0, 3, 13 }, Cells(game));
            Assert.Equal(new[] { 3, 20, 2 }, new[] { Get<int>(game, "level"), Get<int>(game, "maxmoves"), Get<int>(game, "marker") });
            Assert.Same(game.Content.Load<Model>("x"), Get<List<Model>>(game, "modelsPlay")[0]);
            // A finished game leaves no save behind
            Play(game, 6);
            Leave(game);
            Assert.False(File.Exists("savegame.dat"));
        }
    }
}
