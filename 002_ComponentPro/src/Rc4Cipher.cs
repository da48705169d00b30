/// <summary>
/// Implements the RC4 stream cipher. Initialize runs the key schedule, which permutes a 256-byte
/// state with the key bytes, and Process XORs the input with keystream drawn from that state,
/// writing the result to output. Process changes the state, so each message needs a fresh
/// Initialize, and output must be at least as long as input.
/// </summary>
internal class Rc4Cipher {
    private readonly byte[] state;

    public Rc4Cipher() {
        state = new byte[256];
    }

    internal void Initialize(byte[] key) {
        Initialize(key, 0, key.Length);
    }

    internal void Initialize(byte[] key, int offset, int length) {
        var keyIndex = 0;
        var j = 0;

        for (var c = 0; c < 256; c++) {
            state[c] = (byte)c;
        }

        byte t;

        for (var i = 0; i < 256; i++) {
            j = (key[keyIndex + offset] + state[i] + j) & 255;
            t = state[i];
            state[i] = state[j];
            state[j] = t;
            keyIndex = (keyIndex + 1) % length;
        }
    }

    internal void Process(byte[] input, byte[] output) {
        var x = 0;
        var y = 0;
        byte c;

        for (var t = 0; t < input.Length; t++) {
            x = (x + 1) & 255;
            y = (state[x] + y) & 255;
            c = state[x];
            state[x] = state[y];
            state[y] = c;
            output[t] = (byte)(input[t] ^ state[(state[x] + state[y]) & 255]);
        }
    }
}
