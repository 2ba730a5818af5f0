#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.IO;
#endregion

namespace LorneRo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class OXOGame : Microsoft.Xna.Framework.Game
    {
        #region Fields
        const float CameraRotateSpeed = 0.1f;
        const float CameraZoomSpeed = 0.01f;
        const float CameraMaxDistance = 10f;
        const float CameraMinDistance = 1.2f;
        const float CameraDefaultArc = -30f;
        const float CameraDefaultRotation = 225f;
        const float CameraDefaultDistance = 3.5f;

        GraphicsDeviceManager graphics;
        int menualpha = 0;
        bool menumode = true;
        bool menushow = true;
        int maxmoves = 27;
        float currx = 2.26f;
        float curry = -1.195f;
        KeyboardState currentKeyboardState;
        GamePadState currentGamePadState;
        Dictionary<int, int> modelsIndex = new Dictionary<int, int>();

        Model[] models = new Model[27];
        Matrix[][] modelAbsoluteBoneTransforms = new Matrix[27][];
        Matrix[] modelWorldTransforms = new Matrix[27];
        List<Model> modelsPlay = new List<Model>();
        List<String> playerpieces = new List<String>();
        List<String> opppieces = new List<String>();
        List<Matrix> modelWorldTransformsPlay = new List<Matrix>();
        List<Matrix[]> modelAbsoluteBoneTransformsPlay = new List<Matrix[]>();

        SpriteBatch menuSprite, scoresSprite, bkBatch;
        SpriteFont spriteFont;
        List<SpriteBatch> menu = new List<SpriteBatch>();
        bool gamemode = false;
        bool won = false;
        bool lost = false;
        bool draw = false;

        Cursor cursor;
        bool drag = false;
        float oldcurrx;
        float oldcurry;

        Matrix viewMatrix;
        Matrix projectionMatrix;
        float cameraArc = CameraDefaultArc;
        float cameraRotation = 45.2f;
        float cameraDistance = 1.08f;

        List<string> insideBoundingSpheres = new List<string>();
        int pickedModelId;

        VertexPositionColor[] pickedTriangle = new VertexPositionColor[3]
        {
            new VertexPositionColor(Vector3.Zero, Color.Magenta),
            new VertexPositionColor(Vector3.Zero, Color.Magenta),
            new VertexPositionColor(Vector3.Zero, Color.Magenta)
        };

        BasicEffect lineEffect;
        VertexDeclaration lineVertexDeclaration;

        int level = 1;
        int marker = 1;
        int wins = 0;
        int draws = 0;
        int loss = 0;
        #endregion

        #region public functions of OXO game: Opponent moves, Checking game status, Updatenig game
        // Function for opponent to select move and call movement function, based on the current level of game
        public void OppMove()
        {
            switch (level)
            {
                case 1: Level1();
                    break;
                case 2: Level2();
                    break;
                case 3: Level3();
                    break;
                default:
                    break;
            }
            // If the opponent completes a the game, result is shown
            if (opppieces.Count >= 3)
                if (CheckStatus(ref opppieces, ref playerpieces, false) == "True")
                    ResultGame(3);
        }
        //Level one is the simplest level, the AI plays completely random moves
        public void Level1()
        {
            // A new Random is created on every call. The seed comes from the clock.
            Random r1 = new Random();
            //If every grid position is already taken, there is no move left
            if (modelsIndex.Count >= 27)
                return;
            //Random number between 0 and 26
            int p = r1.Next(27);
            //If the random number exists already in the set of pieces in use, find a new number
            while (modelsIndex.ContainsValue(p))
                p = r1.Next(27);
            MoveTo(p);
        }
        public void Level2()
        {
            //Get information about possible moves, if possible stop the player from winning
            String value = "";
            // Passing the player's pieces first means the returned cell is the one the player
            // would need to complete a line, so moving there blocks it.
            if ((value = CheckStatus(ref playerpieces, ref opppieces, true)) != "done")
            {
                // The returned key is split and passed to ConvertPosToId in the same order it was
                // built in.
                string[] valuesplit = value.Split(',');
                MoveTo(ConvertPosToId(int.Parse(valuesplit[0]), int.Parse(valuesplit[1]), int.Parse(valuesplit[2])));
            }
            else
                Level1();
        }
        public void Level3()
        {
            //Get information about possible moves, if possible win the game, otherwise stop the player from winning
            String value = "";
            // The opponent's own pieces are passed first, so a winning cell is taken before
            // blocking is considered, and Level2 is used only when no win is available.
            if ((value = CheckStatus(ref opppieces, ref playerpieces, true)) != "done")
            {
                string[] valuesplit = value.Split(',');
                MoveTo(ConvertPosToId(int.Parse(valuesplit[0]), int.Parse(valuesplit[1]), int.Parse(valuesplit[2])));
            }
            else
                Level2();
        }
        //Function checks if the target move would complete a winning streak or prevent a winning streak
        //Player lists contains lists of the players current pieces, opplayer contains lists of the opponents current pieces
        public String CheckStatus(ref List<String> player, ref List<String> opplayer, bool nextmove)
        {
            bool win = false;
            int cindex = 0;
            String cnext = "";

            int xindex = 0;
            String xnext = "";

            int yindex = 0;
            String ynext = "";

            int zindex = 0;
            String znext = "";

            int txindex = 0;
            String txnext = "";

            int tyindex = 0;
            String tynext = "";

            int tzindex = 0;
            String tznext = "";

            //For every layer of 3 x 3 pieces
            for (int z = 0; (z < 3) && (!win); z++)
            {
                //For every row of 3 pieces in a 3x3 grid
                for (int y = 0; (y < 3) && (!win); y++)
                {
                    //Add one to the number of pieces in a row belonging to the player for each piece in a row belonging to player
                    cindex = 0;
                    cnext = "";
                    // If the row is incomplete, cnext holds the last cell that player lacks. When
                    // cindex is 2 there is exactly one such cell, so that cell is the one that
                    // completes the row.
                    if (player.Contains("" + z + "," + y + "," + 0)) cindex++; else cnext = "" + z + "," + y + "," + 0;
                    if (player.Contains("" + z + "," + y + "," + 1)) cindex++; else cnext = "" + z + "," + y + "," + 1;
                    if (player.Contains("" + z + "," + y + "," + 2)) cindex++; else cnext = "" + z + "," + y + "," + 2;
                    //If there are 3 pieces in the row and this is being checked in the context of a game ending condition
                    if (cindex == 3 && !nextmove)
                    {
                        //Mark as game winning condition
                        win = true;
                        return "True";
                    }
                    //If the set contains 2 pieces in a row belonging to the player and is called to verify the next possible winning move
                    //and the set doesn't contain the next of the three pieces
                    if (nextmove && cindex == 2 && !opplayer.Contains(cnext))
                        return cnext;
                }
            }
            //For every layer of 3 x 3 pieces
            for (int z = 0; (z < 3) && (!win); z++)
            {
                 //For every column of 3 pieces in a 3x3 grid
                for (int x = 0; (x < 3) && (!win); x++)
                {
                    //Add one to the number of pieces in a column belonging to the player for each piece in a column belonging to player
                    xindex = 0;
                    xnext = "";
                    if (player.Contains("" + z + "," + 0 + "," + x)) xindex++; else xnext = "" + z + "," + 0 + "," + x;
                    if (player.Contains("" + z + "," + 1 + "," + x)) xindex++; else xnext = "" + z + "," + 1 + "," + x;
                    if (player.Contains("" + z + "," + 2 + "," + x)) xindex++; else xnext = "" + z + "," + 2 + "," + x;
                    //If there are 3 pieces in the column and this is being checked in the context of a game ending condition
                    if (xindex == 3 && !nextmove)
                    {
                        //Mark as game winning condition
                        win = true;
                        return "True";
                    }
                    //If the set contains 2 pieces in a column belonging to the player and is called to verify the next possible winning move
                    //and the set doesn't contain the next of the three pieces
                    if (nextmove && xindex == 2 && !opplayer.Contains(xnext)) 
                        return xnext;
                }
            }
            //For every 3x3 grid in the column pointing towards the player
            for (int y = 0; (y < 3) && (!win); y++)
            {
                //For every column of 3 pieces in a 3x3 grid
                for (int x = 0; (x < 3) && (!win); x++)
                {
                    //Add one to the number of pieces in a row belonging to the player for each piece in a row belonging to player
                    ynext = "";
                    yindex = 0;
                    if (player.Contains("" + 0 + "," + y + "," + x)) 
                        yindex++; 
                    else
                        ynext = "" + 0 + "," + y + "," + x;
                    if (player.Contains("" + 1 + "," + y + "," + x)) 
                        yindex++;
                    else 
                        ynext = "" + 1 + "," + y + "," + x;
                    if (player.Contains("" + 2 + "," + y + "," + x)) 
                        yindex++; 
                    else
                        ynext = "" + 2 + "," + y + "," + x;
                    //If there are 3 pieces in the row and this is being checked in the context of a game ending condition
                    if (yindex == 3 && !nextmove)
                    {
                        //Mark as game winning condition
                        win = true;
                        return "True";
                    }
                    //If the set contains 2 pieces in a row belonging to the player and is called to verify the next possible winning move
                    //and the set doesn't contain the next of the three pieces
                    if (nextmove && yindex == 2 && !opplayer.Contains(ynext)) 
                        return ynext;
                }
            }
            //For every row of 3 pieces in the grid
            for (int y = 0; (y < 3) && (!win); y++)
            {
                 //Add one to the number of pieces in a row belonging to the player for each piece in a row belonging to player, this one checks only 2 rows as the middle row doesn't have a corner
                znext = "";
                zindex = 0;
                if (player.Contains("" + 0 + "," + y + "," + 0)) 
                    zindex++; 
                else 
                    znext = "" + 0 + "," + y + "," + 0;
                if (player.Contains("" + 1 + "," + y + "," + 1)) 
                    zindex++; 
                else
                    znext = "" + 1 + "," + y + "," + 1;
                if (player.Contains("" + 2 + "," + y + "," + 2))
                    zindex++; 
                else
                    znext = "" + 2 + "," + y + "," + 2;
                //If there are 3 pieces in the row and this is being checked in the context of a game ending condition
                if (zindex == 3 && !nextmove) 
                {
                    //Mark as game winning condition
                    win = true;
                    return "True";
                }
                //If the set contains 2 pieces in a row belonging to the player and is called to verify the next possible winning move
                //and the set doesn't contain the next of the three pieces
                if (nextmove && zindex == 2 && !opplayer.Contains(znext)) 
                    return znext;
                zindex = 0;
                znext = "";
                if (player.Contains("" + 2 + "," + y + "," + 0))
                    zindex++; 
                else
                    znext = "" + 2 + "," + y + "," + 0;
                if (player.Contains("" + 1 + "," + y + "," + 1)) 
                    zindex++;
                else 
                    znext = "" + 1 + "," + y + "," + 1;
                if (player.Contains("" + 0 + "," + y + "," + 2)) 
                    zindex++; 
                else
                    znext = "" + 0 + "," + y + "," + 2;
                if(zindex == 3 && !nextmove) 
                { 
                    win = true; 
                    return "True"; 
                }
                if(nextmove && zindex == 2 && !opplayer.Contains(znext)) 
                    return znext;
            }
            // Diagonals across the first two indices, repeated for each value of the last index.
            for (int x = 0; (x < 3) && (!win); x++)
            {
                txindex = 0;
                txnext = "";
                if (player.Contains("" + 0 + "," + 0 + "," + x)) 
                    txindex++; 
                else 
                    txnext = "" + 0 + "," + 0 + "," + x;
                if (player.Contains("" + 1 + "," + 1 + "," + x)) 
                    txindex++;
                else 
                    txnext = "" + 1 + "," + 1 + "," + x;
                if (player.Contains("" + 2 + "," + 2 + "," + x))
                    txindex++; 
                else
                    txnext = "" + 2 + "," + 2 + "," + x;
                if (txindex == 3 && !nextmove)
                { 
                    win = true;
                    return "True"; 
                }
                if(nextmove && txindex == 2 && !opplayer.Contains(txnext))
                    return txnext;
                txindex = 0;
                txnext = "";
                if (player.Contains("" + 2 + "," + 0 + "," + x)) 
                    txindex++; 
                else 
                    txnext = "" + 2 + "," + 0 + "," + x;
                if (player.Contains("" + 1 + "," + 1 + "," + x)) 
                    txindex++;
                else 
                    txnext = "" + 1 + "," + 1 + "," + x;
                if (player.Contains("" + 0 + "," + 2 + "," + x)) 
                    txindex++; 
                else 
                    txnext = "" + 0 + "," + 2 + "," + x;
                if (txindex == 3 && !nextmove)
                { 
                    win = true;
                    return "True";
                }
                if (nextmove && txindex == 2 && !opplayer.Contains(txnext)) 
                    return txnext;
            }
            // Diagonals across the last two indices, repeated for each value of the first index.
            for (int x = 0; (x < 3) && (!win); x++)
            {
                tyindex = 0;
                tynext = "";
                if (player.Contains("" + x + "," + 0 + "," + 0)) 
                    tyindex++;
                else 
                    tynext = "" + x + "," + 0 + "," + 0;
                if (player.Contains("" + x + "," + 1 + "," + 1))
                    tyindex++; 
                else
                    tynext = "" + x + "," + 1 + "," + 1;
                if (player.Contains("" + x + "," + 2 + "," + 2)) 
                    tyindex++;
                else
                    tynext = "" + x + "," + 2 + "," + 2;
                if (tyindex == 3 && !nextmove)
                { 
                    win = true; 
                    return "True";
                }
                if (nextmove && tyindex == 2 && !opplayer.Contains(tynext)) 
                    return tynext;
                tyindex = 0;
                tynext = "";
                if (player.Contains("" + x + "," + 2 + "," + 0))
                    tyindex++;
                else
                    tynext = "" + x + "," + 2 + "," + 0;
                if (player.Contains("" + x + "," + 1 + "," + 1))
                    tyindex++; 
                else
                    tynext = "" + x + "," + 1 + "," + 1;
                if (player.Contains("" + x + "," + 0 + "," + 2))
                    tyindex++;
                else 
                    tynext = "" + x + "," + 0 + "," + 2;
                if (tyindex == 3 && !nextmove)
                { 
                    win = true;
                    return "True";
                }
                if (nextmove && tyindex == 2 && !opplayer.Contains(tynext))
                    return tynext;
            }
            // The four space diagonals through the cube centre 1,1,1, each checked the same way.
            tzindex = 0;
            tznext = "";
            if (player.Contains("" + 0 + "," + 0 + "," + 0)) 
                tzindex++;
            else 
                tznext = "" + 0 + "," + 0 + "," + 0;
            if (player.Contains("" + 1 + "," + 1 + "," + 1))
                tzindex++; 
            else
                tznext = "" + 1 + "," + 1 + "," + 1;
            if (player.Contains("" + 2 + "," + 2 + "," + 2))
                tzindex++; 
            else
                tznext = "" + 2 + "," + 2 + "," + 2;
            if (tzindex == 3 && !nextmove)
            { 
                win = true;
                return "True"; 
            }
            if (nextmove && tzindex == 2 && !opplayer.Contains(tznext))
                return tznext;
            tzindex = 0;
            tznext = "";
            if (player.Contains("" + 2 + "," + 0 + "," + 0))
                tzindex++; 
            else
                tznext = "" + 2 + "," + 0 + "," + 0;
            if (player.Contains("" + 1 + "," + 1 + "," + 1))
                tzindex++; 
            else
                tznext = "" + 1 + "," + 1 + "," + 1;
            if (player.Contains("" + 0 + "," + 2 + "," + 2))
                tzindex++; 
            else
                tznext = "" + 0 + "," + 2 + "," + 2;
            if (tzindex == 3 && !nextmove)
            { 
                win = true; return "True";
            }
            if (nextmove && tzindex == 2 && !opplayer.Contains(tznext)) 
                return tznext;
            tzindex = 0;
            tznext = "";
            if (player.Contains("" + 0 + "," + 2 + "," + 0))
                tzindex++; 
            else
                tznext = "" + 0 + "," + 2 + "," + 0;
            if (player.Contains("" + 1 + "," + 1 + "," + 1))
                tzindex++; 
            else
                tznext = "" + 1 + "," + 1 + "," + 1;
            if (player.Contains("" + 2 + "," + 0 + "," + 2))
                tzindex++; 
            else
                tznext = "" + 2 + "," + 0 + "," + 2;
            if (tzindex == 3 && !nextmove)
            { win = true; return "True"; }
            if (nextmove && tzindex == 2 && !opplayer.Contains(tznext)) 
                return tznext;
            tzindex = 0;
            tznext = "";
            if (player.Contains("" + 0 + "," + 0 + "," + 2))
                tzindex++; 
            else
                tznext = "" + 0 + "," + 0 + "," + 2;
            if (player.Contains("" + 1 + "," + 1 + "," + 1))
                tzindex++; 
            else
                tznext = "" + 1 + "," + 1 + "," + 1;
            if (player.Contains("" + 2 + "," + 2 + "," + 0))
                tzindex++; 
            else
                tznext = "" + 2 + "," + 2 + "," + 0;
            if (tzindex == 3 && !nextmove)
            {
                win = true;
                return "True";
            }
            if (nextmove && tzindex == 2 && !opplayer.Contains(tznext)) 
                return tznext;
            // Reaching here means no line qualified. Callers looking for a move treat "done" as
            // "no forced move", and win checks compare against "True".
            if (nextmove) 
                return "done"; 
            return "False";
        }
        // Function for moving pieces to location
        public void MoveTo(int id)
        {
            Model mod;
            String oppmarker = "";
            switch (marker)
            {
                // The opponent's model is the opposite of the player's: marker 1 gives the player
                // "o" (see PlacePlayerPiece) and the opponent "x".
                case 1: oppmarker = "x"; break;
                case 2: oppmarker = "o"; break;
                default:
                    break;
            }
            mod = Content.Load<Model>(oppmarker);
            AddItem(mod, id, false);
        }
        public void ClearItems()
        {
            // All parallel piece lists and the index map are cleared together so their positions
            // stay aligned.
            playerpieces.Clear();
            opppieces.Clear();
            modelAbsoluteBoneTransformsPlay.Clear();
            modelsIndex.Clear();
            modelsPlay.Clear();
            modelWorldTransformsPlay.Clear();
        }
        //Based on result of game status generated from checkstatus, increment total scores, show end game result screen
        public void ResultGame(int status)
        {
            switch (status)
            {
                //Win
                case 1: 
                    wins ++; 
                    won = true;
                    break;
                //Draw
                case 2: 
                    draws ++; 
                    draw = true;
                    break;
                //Loss
                case 3: 
                    loss ++;
                    lost = true;
                    break;
                default:
                    break;
            }
        }
        //Function that adds a piece on the grid given its column, layer and row position
        public void AddItem(Model mod, int x, int y, int z)
        {
            // Uses the same spacing as the grid in LoadContent, so a reloaded piece lines up with
            // its grid cell.
            float ypos = 0.7f + (-0.7f * y); 
            float zpos = 0.5f - z * 0.5f;
            float xpos = -0.5f + x * 0.5f;
            modelsPlay.Add(mod);
            // The key is the piece's position in modelsPlay, and the value is the cell id. AddItem
            // and Level1 both test occupancy against the values.
            modelsIndex.Add(modelsPlay.Count - 1, ConvertPosToId(x, y, z));
            modelWorldTransformsPlay.Add(Matrix.CreateTranslation(new Vector3(xpos, ypos, zpos)));
            // A bone-transform array is stored for each piece, in the same order as modelsPlay,
            // because Draw indexes the three piece lists together.
            modelAbsoluteBoneTransformsPlay.Add(new Matrix[modelsPlay[modelsPlay.Count - 1].Bones.Count]);
            modelsPlay[modelsPlay.Count - 1].CopyAbsoluteBoneTransformsTo(modelAbsoluteBoneTransformsPlay[modelAbsoluteBoneTransformsPlay.Count - 1]);
        }
        //Function for converting a 3D grid position to a global grid position
        public int ConvertPosToId(int x, int y, int z)
        {
            // Maps a cell to 0..26 with x as the fastest-changing part, the second argument as
            // rows of three and the third as layers of nine. For example (2, 1, 2) gives 2 + 9 + 6
            // = 17. This is the same order LoadContent uses to lay out the 27 grid cells, so a
            // picked grid index can be used directly as a cell id.
            return (3 * z) + (9 * y) + x;
        }
        //Function to add an item when the type of player needs to be defined, the player's or the AI's
        public void AddItem(Model mod, int id, bool player)
        {
            //If the game needs does not have an item for the player and the opponent in the same position then add it
            if(!modelsIndex.ContainsValue(id)) 
            {
                //Seperate the layer, row and column numbers for cubic graph purposes
                int layer = 0;
                float ypos = 0.7f;
                float mod_id = id;
                if (mod_id >= 18)
                {
                    mod_id = mod_id - 18;
                    layer = layer + 2;
                    ypos = ypos + (-0.7f * 2);
                }
                else if (mod_id >= 9)
                {
                    mod_id = mod_id - 9;
                    layer++;
                    ypos = ypos + (-0.7f);
                }
                // mod_id is a float, so mod_id / 3 is float division and the Floor is what turns
                // it into a whole row number.
                int column = (int)(mod_id - (int)Math.Floor(mod_id / 3) * 3);
                float xpos = -0.5f + (mod_id - (float)Math.Floor(mod_id / 3) * 3) * 0.5f;
                int row = (int)Math.Floor(mod_id / 3);
                float zpos = 0.5f - (float)Math.Floor(mod_id / 3) * 0.5f;
                //Add the model to the list of playing pieces, map the game position to an id
                modelsPlay.Add(mod);
                modelsIndex.Add(modelsPlay.Count - 1, id);
                //Adjust the 3D position of the newly added item based on the index at which it is located
                modelWorldTransformsPlay.Add(Matrix.CreateTranslation(new Vector3(xpos, ypos, zpos)));
                modelAbsoluteBoneTransformsPlay.Add(new Matrix[modelsPlay[modelsPlay.Count - 1].Bones.Count]);
                modelsPlay[modelsPlay.Count - 1].CopyAbsoluteBoneTransformsTo(modelAbsoluteBoneTransformsPlay[modelAbsoluteBoneTransformsPlay.Count - 1]);
                if (player)
                {
                    //Add to the players current pieces and if this completes a winning setup then show the result, otherwise let opponent move
                    playerpieces.Add(column + "," + layer + "," + row);
                    if (CheckStatus(ref playerpieces, ref opppieces, false) == "True")
                    {
                        ResultGame(1);
                        return;
                    }
                    // The opponent only replies after a player move that did not win. The early
                    // return above keeps it from moving once the game is over.
                    OppMove();
                    //If the pieces reach the maximum number of moves and the opponent's reply made no line, the game is a draw
                    if (modelsPlay.Count >= maxmoves && !lost)
                    {
                        ResultGame(2);
                    }
                }
                else
                    //Add piece to the opponent's set of pieces
                    opppieces.Add(column + "," + layer + "," + row);
            }
        }
        #endregion
        #region protected void functions - initialize, loadcontent, update, draw
        public OXOGame()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            graphics.PreferredBackBufferWidth = 1024;
            graphics.PreferredBackBufferHeight = 768;
            cursor = new Cursor(this, Content);
            Components.Add(cursor);
        }
        // Set up the camera's projection and save the game on exit
        protected override void Initialize()
        {
            // Setup camera
            float aspectRatio = (float)GraphicsDevice.Viewport.Width /
            (float)GraphicsDevice.Viewport.Height;
            // The near plane of 0.01 stays in front of the closest zoom of 1.2.
            projectionMatrix = Matrix.CreatePerspectiveFieldOfView(
            MathHelper.ToRadians(45.0f), aspectRatio, 0.01f, 1000.0f);
            // Allow this component to listen for the Exiting event.
            Exiting += OXOGame_Exiting;
            
            base.Initialize();
        }
        void OXOGame_Exiting(object sender, EventArgs e)
        {
            //This function is called when the game is exiting, used to save the current state of the game.
            if (gamemode && !won && !draw && !lost)
            {
                // The save is written as the player's count and keys, then the opponent's count
                // and keys, then level, maxmoves and marker. LoadContent reads them back in
                // exactly this order, so both must change together.
                FileStream fs = new FileStream("savegame.dat", FileMode.Create);
                BinaryWriter bw = new BinaryWriter(fs);
                WritePieces(bw, playerpieces);
                WritePieces(bw, opppieces);
                bw.Write(level);
                bw.Write(maxmoves);
                bw.Write(marker);
                bw.Flush();
                fs.Close();
            }
            else
            {
                // A finished or unstarted game removes the save, so the next launch opens at the
                // menu instead of resuming.
                System.IO.File.Delete("savegame.dat");
            }
        }
        //Write a list of piece positions to the save file
        private static void WritePieces(BinaryWriter bw, List<String> pieces)
        {
            bw.Write(pieces.Count);
            foreach (String piece in pieces)
                bw.Write(piece);
        }
        //Read a list of piece positions from the save file
        private static List<String> ReadPieces(BinaryReader br)
        {
            int count = br.ReadInt32();
            List<String> pieces = new List<String>();
            for (int i = 0; i < count; i++)
                pieces.Add(br.ReadString());
            return pieces;
        }
        // Load the grid, the sprites, the font and the picking effect, then resume a saved game
        protected override void LoadContent()
        {
            float xpos = -0.5f;
            float ypos = 0.7f;
            float zpos = 0.5f;
            // Positions step along x in 0.5s, then z, then layer (y = 0.7, 0, -0.7). This gives
            // index i the same layout as ConvertPosToId.
            for (int i = 0; i < 27; i++)
            {
                models[i] = Content.Load<Model>("plane13");
                modelAbsoluteBoneTransforms[i] = new Matrix[models[i].Bones.Count];
                models[i].CopyAbsoluteBoneTransformsTo(modelAbsoluteBoneTransforms[i]);
                modelWorldTransforms[i] = Matrix.CreateTranslation(new Vector3(xpos, ypos, zpos));
                xpos += 0.5f;
                // After x reaches 1 it goes back to -0.5 and moves one row down in z. After three
                // rows z reaches -1 and the layer drops by 0.7.
                if (xpos >= 1)
                {
                    zpos -= 0.5f;
                    xpos = -0.5f;
                }
                if (zpos <= -1)
                {
                    ypos -= 0.7f;
                    zpos = 0.5f;
                    xpos = -0.5f;
                }
            }
            scoresSprite = new SpriteBatch(graphics.GraphicsDevice);
            menuSprite = new SpriteBatch(graphics.GraphicsDevice);
            bkBatch = new SpriteBatch(graphics.GraphicsDevice);
            spriteFont = Content.Load<SpriteFont>("Tahoma 16 Bold");
            lineEffect = new BasicEffect(graphics.GraphicsDevice);
            lineEffect.VertexColorEnabled = true;

            lineVertexDeclaration = VertexPositionColor.VertexDeclaration;

            // Any failure here, including a missing save file, is caught and ignored, and the game
            // starts at the menu. Pieces read before the failure are kept.
            try
            {
                using FileStream fs = new FileStream("savegame.dat", FileMode.Open);
                BinaryReader br = new BinaryReader(fs);
                playerpieces = ReadPieces(br);
                opppieces = ReadPieces(br);
                level = br.ReadInt32();
                maxmoves = br.ReadInt32();
                marker = br.ReadInt32();
                fs.Close();
                // A resumed game skips the menu entirely.
                gamemode = true;
                menumode = false;
                menushow = false;
                char[] splitchars = { ',' };
                foreach(String curr in playerpieces)
                {
                    String value = "";
                    switch (marker)
                {
                    // Same mapping as in PlacePlayerPiece, so the player's pieces reload with the player's
                    // model.
                    case 1: value = "o"; break;
                    case 2: value = "x"; break;
                    default:
                        break;
                }
                    Model mod = Content.Load<Model>(value);
                    String[] getpos = curr.Split(splitchars);
                    // Saved keys are passed in their stored order as the three position arguments
                    // of the overload that places a piece without playing the opponent's move.
                    AddItem(mod, int.Parse(getpos[0]), int.Parse(getpos[1]), int.Parse(getpos[2]));
                }
                foreach (String curr in opppieces)
                {
                    String value = "";
                    switch (marker)
                    {
                        case 1: value = "x"; break;
                        case 2: value = "o"; break;
                        default:
                            break;
                    }
                    //Model is "chosen" here
                    Model mod = Content.Load<Model>(value);
                    //Pieces of the logic/key are length wise separated by a , which is set in character array splitchars earlier
                    String[] getpos = curr.Split(splitchars);
                    //The idea of this is to add the logic/key from the file to the OXOGame
                    AddItem(mod, int.Parse(getpos[0]), int.Parse(getpos[1]), int.Parse(getpos[2]));
                }
            }
            catch
            {

            }
        }
        // Fade the menu, handle input, then turn the camera and pick a cell during a game
        protected override void Update(GameTime gameTime)
        {
            //menumode signals that the menu has been opened,
            //menualpha is the current opacity of the menu
            if (menumode)
            {
                //Speed of expanding screen
                menualpha += 20;
                if (menualpha > 255)
                    menualpha = 255;
            }
            else
            {
                //Speed of contracting screen
                menualpha -= 20;
                if (menualpha < 0)
                {
                    // The menu stops drawing only after it has fully faded out.
                    menushow = false;
                    menualpha = 0;
                }
            }
            HandleInput();
            if(gamemode)
                UpdateCamera(gameTime);
            // Picking stops once a result is shown, so no cell is highlighted or clicked after the
            // game ends.
            if (gamemode && !won && !draw && !lost)
                UpdatePicking();
            base.Update(gameTime);
        }
        private void UpdatePicking()
        {
            Ray cursorRay = cursor.CalculateCursorRay(projectionMatrix, viewMatrix);
            insideBoundingSpheres.Clear();
            pickedModelId = -1;
            // keep track of the closest model that we intersect so we
            // only display the information for that model, just like
            // windows with overlapping windows.
            float closestIntersection = float.MaxValue;
            for (int i = 0; i < models.Length; i++)
            {
                // perform the actual picking check
                Vector3 vertex1;
                Vector3 vertex2;
                Vector3 vertex3;
                bool insideBoundingSphere;
                // save away the results
                float? result = RayIntersectsModel(cursorRay, models[i],
                    modelWorldTransforms[i], out insideBoundingSphere,
                    out vertex1, out vertex2, out vertex3);
                if (insideBoundingSphere) insideBoundingSpheres.Add("o");
                // The nearest hit wins, so a cell in front hides the ones behind it along the
                // cursor ray.
                if (result.HasValue && result < closestIntersection)
                {
                    closestIntersection = result.Value;
                    pickedModelId = i;
                    pickedTriangle[0].Position = vertex1;
                    pickedTriangle[1].Position = vertex2;
                    pickedTriangle[2].Position = vertex3;
                }
            }
        }
        private static float? RayIntersectsModel(
            Ray ray, Model model, Matrix modelTransform,
            out bool insideBoundingSphere, out Vector3 vertex1,
            out Vector3 vertex2, out Vector3 vertex3)
        {
            vertex1 = vertex2 = vertex3 = Vector3.Zero;
            // The ray is moved into model space so it can be tested against the model's
            // untransformed bounding sphere and vertices.
            Matrix inverseTransform = Matrix.Invert(modelTransform);
            ray.Position = Vector3.Transform(ray.Position, inverseTransform);
            ray.Direction = Vector3.TransformNormal(ray.Direction, inverseTransform);
            // The model must carry a Tag dictionary with "BoundingSphere" and "Vertices" entries.
            // Any other model fails here.
            Dictionary<string, object> tag = (Dictionary<string, object>)model.Tag;
            if (tag == null)
            {
                throw new InvalidOperationException("Model.Tag is not set correctly. Make sure your model " +
                    "was built using the custom TrianglePickingProcessor.");
            }
            BoundingSphere sphere = (BoundingSphere)tag["BoundingSphere"];
            Nullable<float> boundingSphereDistance = sphere.Intersects(ray);
            // The cheap sphere test rejects most rays before any per-triangle work is done.
            if (boundingSphereDistance == null)
            {
                insideBoundingSphere = false;
                return null;
            }
            else
            {
                insideBoundingSphere = true;
            }
            Nullable<float> closestIntersection = null;
            Vector3[] vertices = (Vector3[])tag["Vertices"];
            // Vertices are read as consecutive triples, one per triangle, so their count must be a
            // multiple of three.
            for (int i = 0; i < vertices.Length; i += 3)
            {
                float? intersection;
                RayIntersectsTriangle(ref ray, ref vertices[i], ref vertices[i + 1], ref vertices[i + 2], out intersection);
                if (intersection.HasValue)
                {
                    if (closestIntersection.HasValue)
                    {
                        if (intersection < closestIntersection)
                        {
                            closestIntersection = intersection;
                            // transform the model space vertices to world space
                            Vector3.Transform(ref vertices[i], ref modelTransform, out vertex1);
                            Vector3.Transform(ref vertices[i + 1], ref modelTransform, out vertex2);
                            Vector3.Transform(ref vertices[i + 2], ref modelTransform, out vertex3);
                        }
                    }
                    else
                    {
                        // this is the first time that we have intersected the model
                        closestIntersection = intersection;
                        // transform the model space vertices to world space
                        Vector3.Transform(ref vertices[i], ref modelTransform, out vertex1);
                        Vector3.Transform(ref vertices[i + 1], ref modelTransform, out vertex2);
                        Vector3.Transform(ref vertices[i + 2], ref modelTransform, out vertex3);
                    }
                }
            }
            return closestIntersection;
        }
        public void DrawScores()
        {
            //Draw win,loss and draw scores and string graphic images
            scoresSprite.Begin();
            scoresSprite.DrawString(spriteFont, "" + wins, new Vector2(27, 600), Color.White);
            scoresSprite.DrawString(spriteFont, "" + draws, new Vector2(27, 664), Color.White);
            scoresSprite.DrawString(spriteFont, "" + loss, new Vector2(27, 724), Color.White);
            if (won)
            {
                Texture2D texture = Content.Load<Texture2D>("Artwork/won");
                scoresSprite.Draw(texture, new Vector2(10, 10), Color.White);
            }
            else if (draw)
            {
                Texture2D texture = Content.Load<Texture2D>("Artwork/draw");
                scoresSprite.Draw(texture, new Vector2(10, 10), Color.White);
            }
            else if (lost)
            {
                Texture2D texture = Content.Load<Texture2D>("Artwork/lost");
                scoresSprite.Draw(texture, new Vector2(10, 10), Color.White);
            }
            scoresSprite.End();
        }
        private static void RayIntersectsTriangle(ref Ray ray,
                                                  ref Vector3 vertex1,
                                                  ref Vector3 vertex2,
                                                  ref Vector3 vertex3,
                                                  out Nullable<float> result)
        {
            Vector3 edge1, edge2;
            Vector3.Subtract(ref vertex2, ref vertex1, out edge1);
            Vector3.Subtract(ref vertex3, ref vertex1, out edge2);
            Vector3 normal;
            Vector3.Cross(ref ray.Direction, ref edge2, out normal);
            float det;
            Vector3.Dot(ref edge1, ref normal, out det);
            // A determinant near zero means the ray runs parallel to the triangle's plane, so
            // there is no single hit point.
            if (det > -float.Epsilon && det < float.Epsilon)
            {
                result = null;
                return;
            }
            float invDet = 1.0f / det;
            Vector3 distanceVector;
            Vector3.Subtract(ref ray.Position, ref vertex1, out distanceVector);
            float triangleU;
            Vector3.Dot(ref distanceVector, ref normal, out triangleU);
            triangleU *= invDet;
            // U and V are barycentric coordinates. The hit lies inside the triangle only when both
            // are at least 0 and their sum is at most 1.
            if (triangleU < 0 || triangleU > 1)
            {
                result = null;
                return;
            }
            Vector3 crossProduct;
            Vector3.Cross(ref distanceVector, ref edge1, out crossProduct);
            float triangleV;
            Vector3.Dot(ref ray.Direction, ref crossProduct, out triangleV);
            triangleV *= invDet;
            if (triangleV < 0 || triangleU + triangleV > 1)
            {
                result = null;
                return;
            }
            float dist;
            Vector3.Dot(ref edge2, ref crossProduct, out dist);
            dist *= invDet;
            // A negative distance means the triangle is behind the ray's origin.
            if (dist < 0)
            {
                result = null;
                return;
            }
            result = dist;
        }
        // Draw the background, the grid, the pieces, the picked triangle, the menu and the scores

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice device = graphics.GraphicsDevice;
            device.Clear(Color.CornflowerBlue);
            Rectangle destinationRectangle = new Rectangle(0, 0, 1024, 768);
            bkBatch.Begin();
            bkBatch.Draw(Content.Load<Texture2D>("bkgame"), destinationRectangle, Color.White);
            bkBatch.End();
            graphics.GraphicsDevice.BlendState = BlendState.AlphaBlend;
            // Draw the background game grid
            for (int i = models.Length-1; i >= 0; i--)
            {
                DrawModel(models[i], modelWorldTransforms[i], modelAbsoluteBoneTransforms[i],0.2f,i);
            }
            // Culling is turned off so both sides of the piece meshes are drawn.
            graphics.GraphicsDevice.RasterizerState = RasterizerState.CullNone;
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            // Draw pieces
            for (int i = 0; i < modelsPlay.Count; i++)
            {
                DrawModel(modelsPlay[i], modelWorldTransformsPlay[i], modelAbsoluteBoneTransformsPlay[i], 0.7f, null);
            }
            // Pretty display pieces
            DrawPickedTriangle();
            PlacePlayerPiece();
            if(menushow)
                DrawMenu();
            DrawScores();
            base.Draw(gameTime);
        }
        // Draw highlight shape when hovering over a game grid spot
        private void DrawPickedTriangle()
        {
            // Draws only when a cell is under the cursor: pickedTriangle holds the nearest hit
            // triangle's world-space corners from UpdatePicking.
            if (pickedModelId != -1)
            {
                GraphicsDevice device = graphics.GraphicsDevice;
                lineEffect.Projection = projectionMatrix;
                lineEffect.View = viewMatrix;
                lineEffect.CurrentTechnique.Passes[0].Apply();
                device.DrawUserPrimitives(
                        PrimitiveType.TriangleList, pickedTriangle, 0, 1, lineVertexDeclaration);
            }
        }

        // Manage size of menu options, brush and size setter
        private void DrawMenu()
        {
            // XNA 3.1 sprites blend without premultiplied alpha, which the menu's fade relies on.
            menuSprite.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            Texture2D texture = Content.Load<Texture2D>("Artwork/Menu/menu");
            // The menu fades with menualpha, clamped to a byte.
            menuSprite.Draw(texture, new Vector2(243, 120), new Color(255,255,255,MathHelper.Clamp(menualpha, 0, 255)));
            //Draw the level on the menu, depending on the current number
            switch(level)
            {
                case 1: texture = Content.Load<Texture2D>("Artwork/Menu/level");
                    menuSprite.Draw(texture, new Vector2(534, 310), new Color(255, 255, 255, MathHelper.Clamp(menualpha, 0, 255))); 
                    break;
                case 2: texture = Content.Load<Texture2D>("Artwork/Menu/level");
                    menuSprite.Draw(texture, new Vector2(534, 337), new Color(255, 255, 255, MathHelper.Clamp(menualpha, 0, 255)));
                    break;
                case 3: texture = Content.Load<Texture2D>("Artwork/Menu/level");
                    menuSprite.Draw(texture, new Vector2(534, 365), new Color(255, 255, 255, MathHelper.Clamp(menualpha, 0, 255)));
                    break;
                default:
                    break;
            }
            //Draw the brush according to the current brush
            switch (marker)
            {
                case 1: texture = Content.Load<Texture2D>("Artwork/Menu/marker");
                    // These highlights use a fixed colour, so they do not fade with the menu.
                    menuSprite.Draw(texture, new Vector2(315, 319), Color.Snow); 
                    break;
                case 2: texture = Content.Load<Texture2D>("Artwork/Menu/marker");
                    menuSprite.Draw(texture, new Vector2(406, 319), Color.Snow); 
                    break;
                default:
                    break;
            }
            //Draw the size of the game grid according to the current maximum moves
            switch (maxmoves)
            {
                // Only the three menu values 10, 20 and 27 have a highlight. A loaded save with
                // any other value shows none.
                case 10: texture = Content.Load<Texture2D>("Artwork/Menu/moves");
                    menuSprite.Draw(texture, new Vector2(328, 487), Color.Snow); 
                    break;
                case 20: texture = Content.Load<Texture2D>("Artwork/Menu/moves");
                    menuSprite.Draw(texture, new Vector2(458, 487), Color.Snow); 
                    break;
                case 27: texture = Content.Load<Texture2D>("Artwork/Menu/moves");
                    menuSprite.Draw(texture, new Vector2(583, 487), Color.Snow); 
                    break;
                default:
                    break;
            }
            menuSprite.End();

        }
        //Place the player's piece on the picked grid position when the mouse is clicked
        private void PlacePlayerPiece()
        {
            if (gamemode && pickedModelId != -1)
            {
                // A piece is placed on every frame the left button is held over a cell. AddItem
                // ignores repeats on the same cell.
                if (Mouse.GetState().LeftButton == ButtonState.Pressed)
                {
                    //If the marker is currently selected within the game
                    String value = "";
                    switch (marker)
                    {
                        // Marker 1 places the "o" model for the player and marker 2 the "x" model.
                        // This is the reverse of MoveTo.
                        case 1: value = "o"; break;
                        case 2: value = "x"; break;
                        default:
                            break;
                    }
                    Model mod = Content.Load<Model>(value);
                    AddItem(mod, pickedModelId, true);
                }
            }
        }
        //Draw a 3d model given a model, its position, its absolute bone transform (for rotation), alpha, and if the model is selected
        private void DrawModel(Model model, Matrix worldTransform, Matrix[] absoluteBoneTransforms, float alpha, int? mid)
        {
            foreach (ModelMesh mesh in model.Meshes)//specific models/meshes to be rendered depending on game state
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();
                    // Look up the absolute bone transform for this mesh.
                    bool pickedmodel = false;
                    //Chceck if the picked modelid (where the cursor is) is the same position as where the model actually is
                    if (mid.HasValue && mid == pickedModelId)
                        pickedmodel = true;
                    //Mess around with alpha/colours of models, depending on where the cursor is
                    effect.Alpha = alpha;
                    // Mesh names decide the colour: "X" meshes are red and "O" meshes are blue.
                    // Only the hovered grid cell of a game in progress is lit.
                    if (mesh.Name == "X")
                        effect.DiffuseColor = new Vector3(1, 0, 0);
                    else if (mesh.Name == "O")
                        effect.DiffuseColor = new Vector3(0, 0, 1);
                    else if (pickedmodel && gamemode && !won && !draw && !lost)
                        effect.DiffuseColor = new Vector3(100f, 100f, 100);
                    else
                        effect.DiffuseColor = new Vector3(0, 0, 0);
                    effect.View = viewMatrix;
                    effect.Projection = projectionMatrix;
                    // The mesh's bone transform is applied before the world translation, so the
                    // model's internal layout is kept when it is moved into its cell.
                    effect.World = absoluteBoneTransforms[mesh.ParentBone.Index] * worldTransform;

                }
                // Draw the mesh with the specified effect.
                mesh.Draw();
            }

        }
        //Handling input for menu and movement for game
        private void HandleInput(){
            // Allows the game to exit
            currentKeyboardState = Keyboard.GetState();
            currentGamePadState = GamePad.GetState(PlayerIndex.One);
            // The same gamepad Back test is reused for exit, fullscreen and menu. Pressing Back
            // satisfies all of them.
            if (currentKeyboardState.IsKeyDown(Keys.Escape) || currentGamePadState.Buttons.Back == Microsoft.Xna.Framework.Input.ButtonState.Pressed) 
                this.Exit();
            // Allows the game to fullscreen
            if (currentKeyboardState.IsKeyDown(Keys.F1) || currentGamePadState.Buttons.Back == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                graphics.IsFullScreen = true;
            if (currentKeyboardState.IsKeyDown(Keys.F2) || currentGamePadState.Buttons.Back == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                graphics.IsFullScreen = false;
            // A change of IsFullScreen takes effect only when it is applied.
            graphics.ApplyChanges();

            if(currentKeyboardState.IsKeyDown(Keys.N) || currentGamePadState.Buttons.Back == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
            {
                //Return to the main menu
                gamemode = false;
                menumode = true;
                menushow = true;
            }
            MouseState state = Mouse.GetState();
            //Game menu handle mouse presses and button presses to pick number of moves, level and markers, as well as exit option
            if (gamemode) 
            {
                // Clicking this screen region during a game returns to the menu. The board is left
                // in place until a new game starts.
                if (Mouse.GetState().LeftButton == ButtonState.Pressed && state.X >= 91 && state.X <= 180 && state.Y >= 664 && state.Y <= 744) 
                {
                    gamemode = false;
                    menumode = true;
                    menushow = true;
                }
            }
            else
            {
                
                if (Mouse.GetState().LeftButton == ButtonState.Pressed)
                {
                    // Clicking this region starts the menu fade-out. The board is cleared once the
                    // mouse is released.
                    if (state.X >= 389 && state.X <= 593 && state.Y >= 562 && state.Y <= 601) 
                        menumode = false;

                    if (state.X >= 297 && state.X <= 387 && state.Y >= 319 && state.Y <= 380) 
                        marker = 1;
                    if (state.X >= 388 && state.X <= 478 && state.Y >= 319 && state.Y <= 380) 
                        marker = 2;

                    if (state.X >= 534 && state.X <= 699 && state.Y >= 310 && state.Y <= 340) 
                        level = 1;
                    // The level bands overlap by a few pixels (336–340 and 363–366). There, the
                    // later test wins because it assigns last.
                    if (state.X >= 534 && state.X <= 699 && state.Y >= 336 && state.Y <= 366) 
                        level = 2;
                    if (state.X >= 534 && state.X <= 699 && state.Y >= 363 && state.Y <= 393) 
                        level = 3;

                    if (state.X >= 328 && state.X <= 428 && state.Y >= 487 && state.Y <= 540) 
                        maxmoves = 10;
                    if (state.X >= 458 && state.X <= 558 && state.Y >= 487 && state.Y <= 540) 
                        maxmoves = 20;
                    if (state.X >= 583 && state.X <= 693 && state.Y >= 487 && state.Y <= 540) 
                        maxmoves = 27;
                }
                // Starting a new game needs the button to be released with the menu closed.
                // Because gamemode becomes true, this runs only once per start.
                if (Mouse.GetState().LeftButton == ButtonState.Released)
                {
                    if (menumode == false)
                    {
                        ClearItems();
                        gamemode = true;
                        draw = false;
                        won = false;
                        lost = false;
                    }
                }
            }
            
        }
        // Allow mouse control of camera and camera motion
        private void UpdateCamera(GameTime gameTime)
        {
            float timeDifference = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // The gamepad arc is overwritten by the drag code below on any update where drag is
            // set.
            cameraArc += currentGamePadState.ThumbSticks.Right.Y * timeDifference * CameraRotateSpeed;
            cameraArc = MathHelper.Clamp(cameraArc, -90.0f, 90.0f);
            
            MouseState state = Mouse.GetState();
            // While the right button is up, the reference point follows the cursor, so the offset
            // is zero. While it is held, the reference stays at the press point and the offset is
            // added again on every update.
            if (state.RightButton == ButtonState.Released) { 
                drag = true;
                oldcurrx = state.X;
                oldcurry = state.Y;
            }
            if (drag)
            {
                // Movement is scaled by four times the window size and then by 20 below. Dragging
                // a full window width adds 0.25 to currx, or 5 degrees of rotation, on each
                // update.
                currx += (oldcurrx - state.X) / (this.Window.ClientBounds.Width*4);
                curry += (oldcurry - state.Y) / (this.Window.ClientBounds.Height*4);
                cameraRotation = currx * 20;
                cameraArc = curry * 20;
            }
            // The distance comes straight from the wheel's running total: 0 gives 4.08, +1200
            // gives 2.88, and the clamp holds it between 1.2 and 10.
            cameraDistance = state.ScrollWheelValue * -0.001f + 4.08f;
            cameraDistance = MathHelper.Clamp(cameraDistance, CameraMinDistance, CameraMaxDistance); 
            Matrix orbit = Matrix.CreateLookAt(new Vector3(0, 0, -cameraDistance),
            Vector3.Zero, Vector3.Up);
            // Create view matrix using spherical coordinates.
            viewMatrix = Matrix.CreateRotationY(MathHelper.ToRadians(cameraRotation))
                       * Matrix.CreateRotationX(MathHelper.ToRadians(cameraArc)) * orbit; 
        }
        static void Main()
        {
            // Disposing the game on exit also raises Exiting, which writes or deletes the save.
            using (OXOGame game = new OXOGame())
            {
                game.Run();
            }
        }
        #endregion
    }
}
