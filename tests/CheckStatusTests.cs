using System.Collections.Generic;
using Xunit;

namespace LorneRo.Tests
{
    // CheckStatus as the game calls it: AddItem and OppMove look for a completed line, the levels for a line of two.
    // Pieces are "column,layer,row" keys, separated by spaces.
    public class CheckStatusTests
    {
        static string Check(string player, string opponent, bool nextmove)
        {
            List<string> mine = new List<string>(player.Split(' '));
            List<string> theirs = new List<string>(opponent.Split(' '));
            using (OXOGame game = new OXOGame())
                return game.CheckStatus(ref mine, ref theirs, nextmove);
        }

        [Theory]
        [InlineData("0,1,2 1,1,2 2,1,2")]
        [InlineData("2,2,0 1,2,1 0,2,2")]
        [InlineData("2,0,0 1,1,1 0,2,2")]
        public void A_completed_line_is_true(string line)
        {
            Assert.Equal("True", Check(line, "", false));
        }

        [Fact]
        public void Pieces_without_a_line_are_false()
        {
            Assert.Equal("False", Check("0,0,0 1,1,1 2,2,1 0,0,2", "0,0,1", false));
        }

        [Theory]
        [InlineData("0,0,0 0,0,2", "", "0,0,1")]
        [InlineData("0,0,0 0,0,1 2,2,0", "0,0,2", "1,1,0")]
        [InlineData("0,0,0 0,0,1", "0,0,2", "done")]
        public void The_next_move_completes_a_free_line_of_two(string player, string opponent, string expected)
        {
            Assert.Equal(expected, Check(player, opponent, true));
        }
    }
}
