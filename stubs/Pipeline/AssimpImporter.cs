// Stands in for MonoGame's own Assimp-based model importers (OpenAssetImporter, FbxImporter,
// XImporter) as the content tool runs them here: the libassimp.so bundled with dotnet-mgcb 3.8.3
// needs glibc 2.38 and Debian 12 has 2.36, so every model import fails. This importer first
// makes AssimpNetter load Debian's libassimp5 (once loaded, MonoGame's own load call does
// nothing) and then hands the file to MonoGame's importer. FbxImporter reads any format Assimp
// reads and, unlike a plain OpenAssetImporter, makes BasicMaterialContent, which ModelProcessor
// turns into a BasicEffect with its texture (OpenAssetImporter's plain MaterialContent ends up
// in the .xnb with no reader for it).
using System.IO;
using Assimp.Unmanaged;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;

namespace Pipeline
{
    [ContentImporter(".obj", ".fbx", ".dae", ".x", DisplayName = "Assimp (Debian libassimp5)", DefaultProcessor = "ModelProcessor")]
    public class DebianAssimpImporter : ContentImporter<NodeContent>
    {
        public override NodeContent Import(string filename, ContentImporterContext context)
        {
            // Throws with the loader's message if the library is missing; a no-op once loaded.
            AssimpLibrary.Instance.LoadLibrary("libassimp.so.5");

            if (Path.GetExtension(filename).ToLowerInvariant() == ".x")
                return new XImporter().Import(filename, context);
            return new FbxImporter().Import(filename, context);
        }
    }
}
