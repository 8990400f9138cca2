/// <summary>
/// Applies an in-place XOR with a repeating 4-byte key to size bytes of header, starting at index.
/// Whole 4-byte groups use key bytes 0 to 3, and a trailing remainder of 1 to 3 bytes uses the
/// first key bytes. Because XOR undoes itself, Encrypt and Decrypt run identical steps, so each
/// reverses the other. Both return size, or 0 for a null array.
/// </summary>
public class NetCrypt
{
	private static readonly byte[] XOR_KEY = new byte[]{0x00, 0x00, 0x00, 0x00};

	public static int Encrypt (byte[] header, int index, int size)
	{
		if (header == null) {
			return 0;
		}
		int remain = size % 4;
		int length = size - remain;

		for (int i = index; i < length + index; i += 4) {
			header [i] = (byte)(header [i] ^ XOR_KEY [0]);
			header [i + 1] = (byte)(header [i + 1] ^ XOR_KEY [1]);
			header [i + 2] = (byte)(header [i + 2] ^ XOR_KEY [2]);
			header [i + 3] = (byte)(header [i + 3] ^ XOR_KEY [3]);
		}
		for (int i = 0; i < remain; i++) {
			header [index + length + i] = (byte)(header [index + length + i] ^ XOR_KEY [i]);
		}
		return size;
	}

	public static int Decrypt (byte[] header, int index, int size)
	{
		if (header == null) {
			return 0;
		}
		int remain = size % 4;
		int length = size - remain;
	
		for (int i = index; i < length + index; i += 4) {
			header [i] = (byte)(header [i] ^ XOR_KEY [0]);
			header [i + 1] = (byte)(header [i + 1] ^ XOR_KEY [1]);
			header [i + 2] = (byte)(header [i + 2] ^ XOR_KEY [2]);
			header [i + 3] = (byte)(header [i + 3] ^ XOR_KEY [3]);
		}
		for (int i = 0; i < remain; i++) {
			header [index + length + i] = (byte)(header [index + length + i] ^ XOR_KEY [i]);
		}
		return size;
	}
}
