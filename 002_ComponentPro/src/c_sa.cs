/// <summary>
/// The document's Encrypt dictionary as the reader uses it: the security handler
/// (PdfEncryptionDictionary) that derives the key and decrypts strings and streams.
/// </summary>
internal class c_sa : c_fa
{
	private PdfEncryptionDictionary handler;

	public c_sa(c_ip manager) : base(manager)
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	public c_ig get_Algorithm()
	{
		return handler.Algorithm;
	}

	public static c_sa c_b7899c83(c_ip manager, c_id dictionary)
	{
		c_sa result = new c_sa(manager);
		result.handler = PdfEncryptionDictionary.Create(manager, dictionary);
		result.set_IsLoaded(true);
		return result;
	}

	/// <summary>Derives the key from the document ID and the user password.</summary>
	public void c_97690b88(c_ia documentId, string password)
	{
		handler.Initialize(documentId, password);
	}

	/// <summary>Decrypts the data of an object.</summary>
	public byte[] c_19d0fbca(int objectNumber, int generation, byte[] data)
	{
		return handler.DecryptStream(objectNumber, generation, data);
	}

	/// <summary>Encrypts the data of an object (RC4 is its own inverse).</summary>
	public byte[] c_bde1ce30(int objectNumber, int generation, byte[] data)
	{
		return handler.DecryptStream(objectNumber, generation, data);
	}
}
