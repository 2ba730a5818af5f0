#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace LorneRo
{
    /// <summary>
    /// The game's own mouse cursor: a sprite that follows the mouse, and the ray through it into the board
    /// </summary>
    public class Cursor : DrawableGameComponent
    {
        ContentManager content;
        SpriteBatch spriteBatch;
        Texture2D texture;

        // Position of the cursor in window pixels
        public Vector2 Position { get; private set; }

        public Cursor(Game game, ContentManager content)
            : base(game)
        {
            this.content = content;
        }
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            texture = content.Load<Texture2D>("Artwork/cursor");
        }
        public override void Update(GameTime gameTime)
        {
            MouseState state = Mouse.GetState();
            Position = new Vector2(state.X, state.Y);
            base.Update(gameTime);
        }
        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Begin();
            spriteBatch.Draw(texture, Position, Color.White);
            spriteBatch.End();
            base.Draw(gameTime);
        }
        // The ray that starts on the near plane under the cursor and points towards the far plane
        public Ray CalculateCursorRay(Matrix projectionMatrix, Matrix viewMatrix)
        {
            Vector3 nearPoint = GraphicsDevice.Viewport.Unproject(new Vector3(Position, 0f),
                projectionMatrix, viewMatrix, Matrix.Identity);
            Vector3 farPoint = GraphicsDevice.Viewport.Unproject(new Vector3(Position, 1f),
                projectionMatrix, viewMatrix, Matrix.Identity);
            Vector3 direction = farPoint - nearPoint;
            direction.Normalize();
            return new Ray(nearPoint, direction);
        }
    }
}
