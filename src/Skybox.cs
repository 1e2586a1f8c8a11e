using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace _3D_Platformer
{
    /// <summary>
    /// A textured cube model (-1..1, seen from inside) drawn around the camera behind everything.
    /// </summary>
    public class Skybox
    {
        // Half the cube's side: its corners (size * 1.73) stay inside the camera's far plane (20000).
        private const float Size = 10000;

        private Model model;

        public Skybox(string asset, ContentManager content)
        {
            model = content.Load<Model>(asset);
        }

        public void Draw(Matrix view, Matrix projection, Vector3 cameraPosition)
        {
            GraphicsDevice device = model.Meshes[0].Effects[0].GraphicsDevice;
            DepthStencilState depthState = device.DepthStencilState;
            RasterizerState rasterizerState = device.RasterizerState;
            // Drawn first, without depth, so everything else lands in front of it; both faces
            // are drawn, so the cube's winding does not matter.
            device.DepthStencilState = DepthStencilState.None;
            device.RasterizerState = RasterizerState.CullNone;
            Matrix[] boneTransforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(boneTransforms);
            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.LightingEnabled = false;
                    effect.TextureEnabled = effect.Texture != null;
                    effect.World = boneTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(Size) * Matrix.CreateTranslation(cameraPosition);
                    effect.View = view;
                    effect.Projection = projection;
                }
                mesh.Draw();
            }
            device.DepthStencilState = depthState;
            device.RasterizerState = rasterizerState;
        }
    }
}
