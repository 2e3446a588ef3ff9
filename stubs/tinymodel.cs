// Stand-in for a real LLM file: writes a tiny GGUF model (llama, one block, F32) that llama.cpp really
// runs. Its reply is the listed words found in the conversation so far, each once, in list order,
// then end of sequence. Usage: mono tinymodel.exe PATH.gguf
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace caldevel
{
    public static class TinyModel
    {
        // The words the model knows, the most frequent first; none is a prefix of another.
        public static readonly string[] Words = { "the", "cat", "is", "good", "dog", "big", "red", "sun", "not", "run" };
        const float P = 1000f, BIG = 10000f, EPS = 0.01f;
        //------------------------------------
        static void Main(string[] args)
        {
            Write(args[0]);
        }
        public static void Write(string path)
        {
            // vocabulary: <unk>, <s>, </s>, the 256 byte tokens, the single letters, every prefix of "▁word"
            var tokens = new List<string> { "<unk>", "<s>", "</s>" };
            var types = new List<int> { 2, 3, 3 };
            for (int b = 0; b < 256; b++) { tokens.Add($"<0x{b:X2}>"); types.Add(6); }
            for (char c = 'a'; c <= 'z'; c++) { tokens.Add(c.ToString()); types.Add(1); }
            foreach (string w in Words)
            {
                for (int n = 1; n <= w.Length + 1; n++)
                {
                    string piece = ("\u2581" + w).Substring(0, n);
                    if (!tokens.Contains(piece)) { tokens.Add(piece); types.Add(1); }
                }
            }
            // Unlike a trained model, whose sizes are learned, the width here is just two slots
            // per token, rounded up to a multiple of 64. The vocabulary has 3 + 256 + 26 + 30 =
            // 315 entries, so nembd = (630 + 63) / 64 * 64 = 640, half = 320, and the head count
            // written below is 640 / 64 = 10.
            int nvocab = tokens.Count, nembd = (2 * nvocab + 63) / 64 * 64, half = nembd / 2, nff = 64;
            var wordIds = Words.Select(w => tokens.IndexOf("\u2581" + w)).ToArray();
            //------------------------------------
            float[] embd = new float[nvocab * nembd];   // one-hot in the first half
            for (int t = 0; t < nvocab; t++) embd[t * nembd + t] = 1;
            float[] v = new float[nembd * nembd];       // first half into second half, undoing the norm
            for (int i = 0; i < half; i++) v[(half + i) * nembd + i] = 1 / (float)Math.Sqrt(nembd);
            float[] identity = new float[nembd * nembd];
            for (int i = 0; i < nembd; i++) identity[i * nembd + i] = 1;
            float[] output = new float[nvocab * nembd];
            for (int tok = 0; tok < nvocab; tok++)
            {
                bool word = wordIds.Contains(tok);
                for (int t = 0; t < half; t++)
                {
                    output[tok * nembd + t] = tok == 2 ? -EPS / 2 : !word || tok <= t ? -BIG : -EPS * (tok - t);
                }
                if (word) output[tok * nembd + half + tok] = P;
            }
            float[] ones = Enumerable.Repeat(1f, nembd).ToArray();
            //------------------------------------
            var tensors = new List<(string name, long[] dims, float[] data)>
            {
                ("token_embd.weight", new long[] { nembd, nvocab }, embd),
                ("output_norm.weight", new long[] { nembd }, ones),
                ("output.weight", new long[] { nembd, nvocab }, output),
                ("blk.0.attn_norm.weight", new long[] { nembd }, ones),
                ("blk.0.attn_q.weight", new long[] { nembd, nembd }, new float[nembd * nembd]),
                ("blk.0.attn_k.weight", new long[] { nembd, nembd }, new float[nembd * nembd]),
                ("blk.0.attn_v.weight", new long[] { nembd, nembd }, v),
                ("blk.0.attn_output.weight", new long[] { nembd, nembd }, identity),
                ("blk.0.ffn_norm.weight", new long[] { nembd }, ones),
                ("blk.0.ffn_gate.weight", new long[] { nembd, nff }, new float[nembd * nff]),
                ("blk.0.ffn_up.weight", new long[] { nembd, nff }, new float[nembd * nff]),
                ("blk.0.ffn_down.weight", new long[] { nff, nembd }, new float[nff * nembd]),
            };
            // Unlike a converted model file, the metadata holds only what loading needs, and the
            // tokenizer scores are each normal piece's length (0 for the control and byte tokens)
            // rather than learned values.
            var meta = new List<(string key, int type, Action<BinaryWriter> value)>
            {
                ("general.architecture", 8, o => Str(o, "llama")),
                ("llama.context_length", 4, o => o.Write(4096u)),
                ("llama.embedding_length", 4, o => o.Write((uint)nembd)),
                ("llama.block_count", 4, o => o.Write(1u)),
                ("llama.feed_forward_length", 4, o => o.Write((uint)nff)),
                ("llama.attention.head_count", 4, o => o.Write((uint)nembd / 64)),
                ("llama.attention.head_count_kv", 4, o => o.Write((uint)nembd / 64)),
                ("llama.attention.layer_norm_rms_epsilon", 6, o => o.Write(1e-5f)),
                ("llama.rope.dimension_count", 4, o => o.Write(64u)),
                ("tokenizer.ggml.model", 8, o => Str(o, "llama")),
                ("tokenizer.ggml.tokens", 9, o => { o.Write(8); o.Write((long)nvocab); tokens.ForEach(s => Str(o, s)); }),
                ("tokenizer.ggml.scores", 9, o => { o.Write(6); o.Write((long)nvocab); for (int i = 0; i < nvocab; i++) o.Write(types[i] == 1 ? (float)tokens[i].Length : 0f); }),
                ("tokenizer.ggml.token_type", 9, o => { o.Write(5); o.Write((long)nvocab); types.ForEach(o.Write); }),
                ("tokenizer.ggml.bos_token_id", 4, o => o.Write(1u)),
                ("tokenizer.ggml.eos_token_id", 4, o => o.Write(2u)),
                ("tokenizer.ggml.unknown_token_id", 4, o => o.Write(0u)),
            };
            //------------------------------------
            using (var o = new BinaryWriter(File.Create(path)))
            {
                o.Write(Encoding.ASCII.GetBytes("GGUF"));
                o.Write(3u);
                o.Write((long)tensors.Count);
                o.Write((long)meta.Count);
                foreach (var (key, type, value) in meta) { Str(o, key); o.Write(type); value(o); }
                long offset = 0;
                foreach (var (name, dims, data) in tensors)
                {
                    Str(o, name);
                    o.Write((uint)dims.Length);
                    foreach (long d in dims) o.Write(d);
                    o.Write(0u);        // F32
                    o.Write(offset);
                    offset += (data.Length * 4 + 31) / 32 * 32;
                }
                foreach (var (name, dims, data) in tensors)
                {
                    Pad(o);
                    foreach (float f in data) o.Write(f);
                }
            }
        }
        static void Str(BinaryWriter o, string s)
        {
            byte[] b = Encoding.UTF8.GetBytes(s);
            o.Write((long)b.Length);
            o.Write(b);
        }
        static void Pad(BinaryWriter o)
        {
            while (o.BaseStream.Position % 32 != 0) o.Write((byte)0);
        }
    }
}
