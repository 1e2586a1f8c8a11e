// Stand-in for the XACT authoring tool (Windows only), which built Plucky.xgs, "Wave Bank.xwb" and
// "Sound Bank.xsb" from the game's XACT project. This writes the same three files, in the XACT 3
// layout that MonoGame 3.8.3 reads (checksums, hash tables, entry names and seek tables left out),
// from a plain cue list. Each cue gets its own placeholder wave, generated here: 16-bit mono PCM,
// either silence or a sine tone with a 5 ms attack and a linear decay to zero (so loops do not click).
//
// Usage: XactTool <cue list> <output folder>
// Cue list: one cue a line, '#' starts a comment:
//   name  category(Music|Default)  silence|tone <Hz>  seconds  loop|once
// A loop cue plays until stopped (XACT loop count 255), a once cue stops by itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace XactTool
{
    class CueEntry
    {
        public string Name;
        public ushort Category;
        public float Frequency; // 0 for silence
        public float Seconds;
        public bool Loop;
    }

    static class Program
    {
        const int SampleRate = 22050;
        const byte ZeroDecibels = 0xB4;

        // Index 0 is the parent of the others.
        static readonly string[] categories = { "Global", "Default", "Music" };

        // name, flags (1 public, 2 read-only, 4 per cue, 8 reserved), initial, min, max.
        // Cue.Apply3D needs Distance and OrientationAngle as per-cue variables.
        static readonly (string Name, byte Flags, float Initial, float Min, float Max)[] variables =
        {
            ("SpeedOfSound", 1, 343.5f, 0f, 1000000f),
            ("Distance", 15, 0f, 0f, 1000000f),
            ("OrientationAngle", 15, 0f, 0f, 180f),
        };

        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: XactTool <cue list> <output folder>");
                return 1;
            }
            List<CueEntry> cues;
            try
            {
                cues = ReadCueList(args[0]);
            }
            catch (FormatException e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
            Directory.CreateDirectory(args[1]);
            File.WriteAllBytes(Path.Combine(args[1], "Plucky.xgs"), WriteSettings());
            File.WriteAllBytes(Path.Combine(args[1], "Wave Bank.xwb"), WriteWaveBank(cues));
            File.WriteAllBytes(Path.Combine(args[1], "Sound Bank.xsb"), WriteSoundBank(cues));
            return 0;
        }

        static List<CueEntry> ReadCueList(string path)
        {
            List<CueEntry> cues = new List<CueEntry>();
            string[] lines = File.ReadAllLines(path);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                int hash = line.IndexOf('#');
                if (hash >= 0) line = line.Substring(0, hash);
                string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length == 0) continue;

                string where = path + "(" + (i + 1) + "): error XACT1: "; // MSBuild shows it as a build error
                CueEntry cue = new CueEntry();
                int next = 3;
                try
                {
                    cue.Name = f[0];
                    cue.Category = (ushort)Array.IndexOf(categories, f[1]);
                    if (f[2] == "tone")
                        cue.Frequency = float.Parse(f[next++], CultureInfo.InvariantCulture);
                    cue.Seconds = float.Parse(f[next++], CultureInfo.InvariantCulture);
                    cue.Loop = f[next] == "loop";
                    if (cue.Category == 0 || cue.Category > 2 || f[2] != "tone" && f[2] != "silence" || cue.Seconds <= 0f
                        || !cue.Loop && f[next] != "once" || f.Length != next + 1)
                        throw new FormatException();
                }
                catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
                {
                    throw new FormatException(where + "expected: name Music|Default silence|tone <Hz> seconds loop|once");
                }
                foreach (CueEntry other in cues)
                {
                    if (other.Name == cue.Name) throw new FormatException(where + "cue " + cue.Name + " listed twice");
                }
                cues.Add(cue);
            }
            return cues;
        }

        static byte[] MakeWave(CueEntry cue)
        {
            int samples = (int)(cue.Seconds * SampleRate);
            byte[] data = new byte[samples * 2];
            for (int i = 0; i < samples; i++)
            {
                float t = (float)i / SampleRate;
                float envelope = Math.Min(1f, t / 0.005f) * (1f - (float)i / samples);
                short value = (short)(0.5f * 32767f * envelope * MathF.Sin(2f * MathF.PI * cue.Frequency * t));
                data[2 * i] = (byte)value;
                data[2 * i + 1] = (byte)(value >> 8);
            }
            return data;
        }

        static void WriteFixed(BinaryWriter w, string s, int length)
        {
            byte[] bytes = new byte[length];
            Encoding.ASCII.GetBytes(s, 0, s.Length, bytes, 0);
            w.Write(bytes);
        }

        static void WriteNames(BinaryWriter w, IEnumerable<string> names)
        {
            foreach (string name in names)
            {
                w.Write(Encoding.ASCII.GetBytes(name));
                w.Write((byte)0);
            }
        }

        static int NamesLength(IEnumerable<string> names)
        {
            int length = 0;
            foreach (string name in names) length += name.Length + 1;
            return length;
        }

        static byte[] WriteSettings()
        {
            string[] variableNames = Array.ConvertAll(variables, v => v.Name);
            int categoryOffset = 77;
            int variableOffset = categoryOffset + 10 * categories.Length;
            int categoryNameOffset = variableOffset + 13 * variables.Length;
            int variableNameOffset = categoryNameOffset + NamesLength(categories);

            MemoryStream s = new MemoryStream();
            BinaryWriter w = new BinaryWriter(s);
            w.Write(Encoding.ASCII.GetBytes("XGSF"));
            w.Write((ushort)46); w.Write((ushort)42); w.Write((ushort)0);
            w.Write(0L);
            w.Write((byte)3);
            w.Write((ushort)categories.Length); w.Write((ushort)variables.Length);
            for (int i = 0; i < 5; i++) w.Write((ushort)0); // no RPC curves, no DSP presets
            w.Write(categoryOffset); w.Write(variableOffset);
            for (int i = 0; i < 4; i++) w.Write(-1);
            w.Write(categoryNameOffset); w.Write(variableNameOffset);
            for (int i = 0; i < 3; i++) w.Write(-1);

            for (int i = 0; i < categories.Length; i++)
            {
                w.Write((byte)255); // unlimited instances
                w.Write((ushort)0); w.Write((ushort)0); // no fades
                w.Write((byte)0);
                w.Write((ushort)(i == 0 ? 0xFFFF : 0)); // parent
                w.Write(ZeroDecibels);
                w.Write((byte)(categories[i] == "Music" ? 3 : 2)); // public, background music
            }
            foreach (var v in variables)
            {
                w.Write(v.Flags); w.Write(v.Initial); w.Write(v.Min); w.Write(v.Max);
            }
            WriteNames(w, categories);
            WriteNames(w, variableNames);
            return s.ToArray();
        }

        static byte[] WriteWaveBank(List<CueEntry> cues)
        {
            int n = cues.Count;
            int dataOffset = 148 + 24 * n;
            List<byte[]> waves = cues.ConvertAll(MakeWave);
            int dataLength = 0;
            foreach (byte[] wave in waves) dataLength += (wave.Length + 3) & ~3;

            MemoryStream s = new MemoryStream();
            BinaryWriter w = new BinaryWriter(s);
            w.Write(Encoding.ASCII.GetBytes("WBND"));
            w.Write(46); w.Write(44);
            w.Write(52); w.Write(96); // bank data
            w.Write(148); w.Write(24 * n); // entries
            w.Write(dataOffset); w.Write(0); // seek tables
            w.Write(0); w.Write(0); // entry names
            w.Write(dataOffset); w.Write(dataLength);

            w.Write(0); // in-memory bank
            w.Write(n);
            WriteFixed(w, "Wave Bank", 64); // the sound bank finds it by this name
            w.Write(24); w.Write(64); w.Write(4); w.Write(0);
            w.Write(0L);

            int offset = 0;
            foreach (byte[] wave in waves)
            {
                w.Write((uint)(wave.Length / 2) << 4);
                w.Write(0u | 1u << 2 | (uint)SampleRate << 5 | 2u << 23 | 1u << 31); // PCM, mono, 16-bit
                w.Write(offset); w.Write(wave.Length);
                w.Write(0); w.Write(0);
                offset += (wave.Length + 3) & ~3;
            }
            foreach (byte[] wave in waves)
            {
                w.Write(wave);
                w.Write(new byte[((wave.Length + 3) & ~3) - wave.Length]);
            }
            return s.ToArray();
        }

        static byte[] WriteSoundBank(List<CueEntry> cues)
        {
            int n = cues.Count;
            List<string> names = cues.ConvertAll(c => c.Name);
            int soundOffset = 202;
            int cueOffset = soundOffset + 36 * n;
            int nameOffset = cueOffset + 5 * n;

            MemoryStream s = new MemoryStream();
            BinaryWriter w = new BinaryWriter(s);
            w.Write(Encoding.ASCII.GetBytes("SDBK"));
            w.Write((ushort)46); w.Write((ushort)43); w.Write((ushort)0);
            w.Write(0L);
            w.Write((byte)1);
            w.Write((ushort)n); w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)0);
            w.Write((byte)1); // one wave bank
            w.Write((ushort)n);
            w.Write((ushort)NamesLength(names));
            w.Write((ushort)0);
            w.Write(cueOffset); w.Write(-1); w.Write(nameOffset);
            w.Write(-1); w.Write(-1); w.Write(-1);
            w.Write(138); w.Write(-1); w.Write(-1); w.Write(soundOffset);
            WriteFixed(w, "Sound Bank", 64);
            WriteFixed(w, "Wave Bank", 64);

            // One sound a cue: one clip with one play-wave event at time 0.
            for (int i = 0; i < n; i++)
            {
                int at = soundOffset + 36 * i;
                w.Write((byte)1); // complex: clips
                w.Write(cues[i].Category);
                w.Write(ZeroDecibels);
                w.Write((short)0); // pitch
                w.Write((byte)0); // priority
                w.Write((ushort)36);
                w.Write((byte)1);

                w.Write(ZeroDecibels);
                w.Write(at + 19); // its event
                w.Write((ushort)0); w.Write((ushort)0); // no filter

                w.Write((byte)1);
                w.Write(0x00200001); // play wave at 0 ms
                w.Write((ushort)0);
                w.Write((byte)0xFF); w.Write((byte)0x0C);
                w.Write((ushort)i); // wave index
                w.Write((byte)0); // wave bank index
                w.Write((byte)(cues[i].Loop ? 255 : 0));
                w.Write((ushort)0); w.Write((ushort)0);
            }
            for (int i = 0; i < n; i++)
            {
                w.Write((byte)4);
                w.Write(soundOffset + 36 * i);
            }
            WriteNames(w, names);
            return s.ToArray();
        }
    }
}
