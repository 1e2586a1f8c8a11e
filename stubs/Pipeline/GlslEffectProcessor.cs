// Stand-in for mgfxc, MonoGame's effect compiler, which needs Wine and DirectX's compiler and so
// cannot run here: writes the MGFX blob (version 10, OpenGL profile) that MonoGame DesktopGL
// reads, from a small effect source with hand-written GLSL, fed by MonoGame's EffectImporter.
// Source format: lines starting with '@' are directives, the lines after @vs/@ps are GLSL 1.10.
//   @param <name> <float|float4|float4x4|texture2D>[[N]] [= defaults]   (matrices default to identity)
//   @vs <name> / @ps <name>   GLSL using parameters by name (array elements as Name(i)), without
//                             declaring them; attributes are named after their usage and index
//                             (Position0, Normal0, TextureCoordinate0, BlendIndices0, BlendWeight0);
//                             a vertex shader ends with POSFIXUP;
//   @technique <name>, then @pass <name> <vs> <ps> [blend]  (depth test on; blend = alpha blending)
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;
using Microsoft.Xna.Framework.Graphics;

namespace Pipeline
{
    [ContentProcessor(DisplayName = "GLSL Effect (MGFX writer)")]
    public class GlslEffectProcessor : ContentProcessor<EffectContent, CompiledEffectContent>
    {
        private class Param
        {
            public string Name, Type;
            public int Count, Registers;
            public float[] Defaults;
        }

        private class Stage
        {
            public string Name;
            public bool Vertex;
            public StringBuilder Code = new StringBuilder();
        }

        public override CompiledEffectContent Process(EffectContent input, ContentProcessorContext context)
        {
            List<Param> parameters = new List<Param>();
            List<Stage> stages = new List<Stage>();
            List<string> techniques = new List<string>();
            List<List<string[]>> passes = new List<List<string[]>>();
            Stage stage = null;
            foreach (string line in input.EffectCode.Replace("\r", "").Split('\n'))
            {
                if (!line.StartsWith("@"))
                {
                    if (stage != null)
                        stage.Code.AppendLine(line);
                    continue;
                }
                string[] w = line.Split(new[] { ' ', '\t', '=' }, StringSplitOptions.RemoveEmptyEntries);
                stage = null;
                if (w[0] == "@param")
                {
                    Param p = new Param { Name = w[1], Type = w[2].Split('[')[0] };
                    if (Array.IndexOf(new[] { "float", "float4", "float4x4", "texture2D" }, p.Type) < 0)
                        throw new InvalidContentException("Unknown parameter type " + p.Type, input.Identity);
                    p.Count = w[2].Contains("[") ? int.Parse(w[2].Split('[', ']')[1]) : 0;
                    p.Registers = p.Type == "float4x4" ? 4 : p.Type == "texture2D" ? 0 : 1;
                    p.Defaults = new float[p.Registers * (p.Type == "float" ? 1 : 4)];
                    for (int i = 0; i < p.Defaults.Length; i++)
                        p.Defaults[i] = w.Length > 3 ? float.Parse(w[3 + i], System.Globalization.CultureInfo.InvariantCulture)
                            : (p.Registers == 4 && i % 5 == 0 ? 1 : 0);
                    parameters.Add(p);
                }
                else if (w[0] == "@vs" || w[0] == "@ps")
                    stages.Add(stage = new Stage { Name = w[1], Vertex = w[0] == "@vs" });
                else if (w[0] == "@technique")
                {
                    techniques.Add(w[1]);
                    passes.Add(new List<string[]>());
                }
                else if (w[0] == "@pass")
                    passes[passes.Count - 1].Add(w);
                else
                    throw new InvalidContentException("Unknown directive " + w[0], input.Identity);
            }

            // Constant buffers and shaders are written apart first: the blob lists all buffers
            // before the shaders that name them.
            MemoryStream bufferData = new MemoryStream(), shaderData = new MemoryStream();
            BinaryWriter buffers = new BinaryWriter(bufferData), shaders = new BinaryWriter(shaderData);
            int bufferCount = 0;
            foreach (Stage s in stages)
            {
                string code = s.Code.ToString(), array = s.Vertex ? "vs_uniforms_vec4" : "ps_uniforms_vec4";
                StringBuilder head = new StringBuilder();
                List<int> members = new List<int>(), samplers = new List<int>();
                int registers = 0;
                for (int i = 0; i < parameters.Count; i++)
                {
                    Param p = parameters[i];
                    if (!Regex.IsMatch(code, @"\b" + p.Name + @"\b"))
                        continue;
                    if (p.Registers == 0)
                    {
                        head.AppendLine("uniform sampler2D " + p.Name + ";");
                        samplers.Add(i);
                        continue;
                    }
                    members.Add(i);
                    members.Add(registers * 16);
                    // The parameter becomes a macro reading its registers; a matrix register holds a column.
                    string r = array + "[" + registers + (p.Count > 0 ? "+" + p.Registers + "*(i)" : "") + "+";
                    string value = p.Type == "float" ? r + "0].x" : p.Type == "float4" ? r + "0]"
                        : "mat4(" + r + "0]," + r + "1]," + r + "2]," + r + "3])";
                    head.AppendLine("#define " + p.Name + (p.Count > 0 ? "(i) " : " ") + value);
                    registers += p.Registers * Math.Max(p.Count, 1);
                }
                if (registers > 0)
                {
                    head.Insert(0, "uniform vec4 " + array + "[" + registers + "];\n");
                    buffers.Write(array);
                    buffers.Write((short)(registers * 16));
                    buffers.Write(members.Count / 2);
                    for (int m = 0; m < members.Count; m += 2)
                    {
                        buffers.Write(members[m]);
                        buffers.Write((ushort)members[m + 1]);
                    }
                }
                if (s.Vertex)
                    head.AppendLine("uniform vec4 posFixup;\n#define POSFIXUP gl_Position.y *= posFixup.y; " +
                        "gl_Position.xy += posFixup.zw * gl_Position.ww; gl_Position.z = gl_Position.z * 2.0 - gl_Position.w");

                byte[] glsl = Encoding.ASCII.GetBytes(head + code);
                shaders.Write(s.Vertex);
                shaders.Write(glsl.Length);
                shaders.Write(glsl);
                shaders.Write((byte)samplers.Count);
                for (int t = 0; t < samplers.Count; t++)
                {
                    // 2D sampler, texture and sampler slot t, its own state LinearWrap (SpriteBatch
                    // leaves LinearClamp in slot 0): wrap x3, border colour, linear filter, anisotropy
                    // 4, max mip level 0, mip bias 0.
                    shaders.Write(new byte[] { 0, (byte)t, (byte)t, 1, 0, 0, 0, 0, 0, 0, 0, 0 });
                    shaders.Write(4);
                    shaders.Write(0);
                    shaders.Write(0f);
                    shaders.Write(parameters[samplers[t]].Name);
                    shaders.Write((byte)samplers[t]);
                }
                shaders.Write((byte)(registers > 0 ? 1 : 0));
                if (registers > 0)
                    shaders.Write((byte)bufferCount++);
                MatchCollection attributes = Regex.Matches(code, @"attribute\s+\w+\s+([A-Za-z]+)(\d+)\s*;");
                shaders.Write((byte)attributes.Count);
                foreach (Match a in attributes)
                {
                    shaders.Write(a.Groups[1].Value + a.Groups[2].Value);
                    shaders.Write((byte)Enum.Parse<VertexElementUsage>(a.Groups[1].Value));
                    shaders.Write(byte.Parse(a.Groups[2].Value));
                    shaders.Write((short)0);
                }
            }

            MemoryStream blob = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(blob);
            writer.Write(Encoding.ASCII.GetBytes("MGFX"));
            writer.Write((byte)10);
            writer.Write((byte)0);
            // The device caches effects by this key, so it must differ between effects.
            uint key = 2166136261;
            foreach (char c in input.EffectCode)
                key = (key ^ c) * 16777619;
            writer.Write((int)key);
            writer.Write(bufferCount);
            writer.Write(bufferData.ToArray());
            writer.Write(stages.Count);
            writer.Write(shaderData.ToArray());

            writer.Write(parameters.Count);
            foreach (Param p in parameters)
            {
                WriteParameter(writer, p, p.Name, p.Count);
            }

            writer.Write(techniques.Count);
            for (int t = 0; t < techniques.Count; t++)
            {
                writer.Write(techniques[t]);
                writer.Write(0);
                writer.Write(passes[t].Count);
                foreach (string[] pass in passes[t])
                {
                    writer.Write(pass[1]);
                    writer.Write(0);
                    writer.Write(stages.FindIndex(s => s.Vertex && s.Name == pass[2]));
                    writer.Write(stages.FindIndex(s => !s.Vertex && s.Name == pass[3]));
                    // Blend state: alpha blending (source alpha, inverse source alpha) or opaque.
                    bool blend = pass.Length > 4 && pass[4] == "blend";
                    byte source = (byte)(blend ? Blend.SourceAlpha : Blend.One), destination = (byte)(blend ? Blend.InverseSourceAlpha : Blend.Zero);
                    writer.Write(true);
                    writer.Write(new byte[] { 0, destination, source, 255, 255, 255, 255, 0, destination, source, 15, 15, 15, 15 });
                    writer.Write(-1);
                    // Depth state: DepthStencilState.Default (test LessEqual and write, no stencil).
                    writer.Write(true);
                    writer.Write(new byte[] { 0, 0, 0, 0, 1, (byte)CompareFunction.LessEqual, 1 });
                    writer.Write(0);
                    writer.Write(new byte[] { 0, 0, 0, 0 });
                    writer.Write(-1);
                    writer.Write((byte)0);
                    writer.Write(-1);
                    writer.Write(false);
                    // No rasterizer state: culling stays the device's.
                    writer.Write(false);
                }
            }
            writer.Write(Encoding.ASCII.GetBytes("MGFX"));
            return new CompiledEffectContent(blob.ToArray());
        }

        /// <summary>One parameter record; an array writes its elements as records without names.</summary>
        private static void WriteParameter(BinaryWriter writer, Param p, string name, int count)
        {
            bool texture = p.Registers == 0;
            writer.Write((byte)(texture ? 3 : p.Type == "float" ? 0 : p.Type == "float4" ? 1 : 2));
            writer.Write((byte)(texture ? 7 : 3));
            writer.Write(name);
            writer.Write("");
            writer.Write(0);
            writer.Write((byte)(texture ? 0 : p.Registers));
            writer.Write((byte)(texture ? 0 : p.Defaults.Length / p.Registers));
            writer.Write(count);
            for (int i = 0; i < count; i++)
                WriteParameter(writer, p, "", 0);
            writer.Write(0);
            if (!texture && count == 0)
            {
                foreach (float f in p.Defaults)
                    writer.Write(f);
            }
        }
    }
}
