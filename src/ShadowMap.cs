using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace _3D_Platformer
{
    /// <summary>
    /// Renders the depth of what Draw gets, as seen from the light, into a render target that the
    /// Lambert effect samples. Depth is the distance from the light along its view direction, in
    /// world units, so DepthBias is in world units too.
    /// </summary>
    public class ShadowMap
    {
        private const int Size = 1024;

        private RenderTarget2D renderTarget;
        private Effect depthEffect;
        private GraphicsDevice device;

        public float DepthBias;
        public Matrix LightViewProjectionMatrix = Matrix.Identity;
        // Maps the light's clip space (x, y in -1..1, y up) to texture coordinates (0..1, v down).
        public Matrix TextureScaleBiasMatrix = new Matrix(0.5f, 0, 0, 0, 0, -0.5f, 0, 0, 0, 0, 1, 0, 0.5f, 0.5f, 0, 1);

        public Texture2D ShadowMapTexture
        {
            get { return renderTarget; }
        }

        public ShadowMap(GraphicsDevice graphicsDevice, ContentManager content)
        {
            renderTarget = new RenderTarget2D(graphicsDevice, Size, Size, false, SurfaceFormat.Single, DepthFormat.Depth24);
            depthEffect = content.Load<Effect>("Shaders/ShadowDepth");
        }

        public void Update(Vector3 lightDirection, Matrix lightViewProjection)
        {
            // The view-projection already holds the light's direction.
            LightViewProjectionMatrix = lightViewProjection;
        }

        public void Begin(GraphicsDevice graphicsDevice)
        {
            device = graphicsDevice;
            device.SetRenderTarget(renderTarget);
            // Where nothing is drawn, the stored depth is as far as can be: no shadow.
            device.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, new Vector4(float.MaxValue), 1, 0);
            depthEffect.Parameters["LightViewProjection"].SetValue(LightViewProjectionMatrix);
        }

        public void Draw(Model model, Matrix world)
        {
            Matrix[] boneTransforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(boneTransforms);
            foreach (ModelMesh mesh in model.Meshes)
            {
                depthEffect.Parameters["World"].SetValue(boneTransforms[mesh.ParentBone.Index] * world);
                foreach (ModelMeshPart part in mesh.MeshParts)
                {
                    // The model keeps its own effects: the parts are drawn here with the depth effect.
                    device.SetVertexBuffer(part.VertexBuffer);
                    device.Indices = part.IndexBuffer;
                    depthEffect.CurrentTechnique.Passes[0].Apply();
                    device.DrawIndexedPrimitives(PrimitiveType.TriangleList, part.VertexOffset, part.StartIndex, part.PrimitiveCount);
                }
            }
        }

        public void End()
        {
            // Back to the back buffer (and its full viewport).
            device.SetRenderTarget(null);
        }
    }
}
