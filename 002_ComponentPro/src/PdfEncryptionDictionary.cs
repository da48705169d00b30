/*
 * Base for encryption dictionaries. It reads the shared entries (Filter, SubFilter, V, Length, CF,
 * StmF, StrF), pads passwords to 32 bytes, and lets Create pick a subclass from the Filter name.
 * For the StandardSecurityHandler that Create returns, Initialize must be called with the document
 * ID and password before DecryptString or DecryptStream.
 */
using System;

internal abstract class PdfEncryptionDictionary : c_fa {
    private const string StandardFilter = "Standard";

    /// <summary>
    ///     The padding appended to passwords shorter than 32 bytes
    /// </summary>
    private static readonly byte[] PasswordPadding = {
        0x28, 0xBF, 0x4E, 0x5E, 0x4E,
        0x75, 0x8A, 0x41, 0x64, 0x00,
        0x4E, 0x56, 0xFF, 0xFA, 0x01,
        0x08, 0x2E, 0x2E, 0x00, 0xB6,
        0xD0, 0x68, 0x3E, 0x80, 0x2F,
        0x0C, 0xA9, 0xFE, 0x64, 0x53,
        0x69, 0x7A,
    };

    private readonly c_hd<c_if> filter;
    private readonly c_hd<c_if> subFilter;
    private readonly c_hd<c_ig> algorithm;
    private readonly c_hd<c_ie> length;
    private readonly c_he<c_id> cryptFilters;
    private readonly c_hd<c_if> stringsFilter;
    private readonly c_hd<c_if> streamsFilter;

    public PdfEncryptionDictionary(c_ip document)
        : base(document) {
        var filterField = new c_hh();
        filterField.Name = "Filter";
        filterField.IsRequired = true;
        filter = c_3b47f1bf<c_if>(filterField);
        var subFilterField = new c_hh();
        subFilterField.Name = "SubFilter";
        subFilter = c_3b47f1bf<c_if>(subFilterField);
        var algorithmField = new c_hh();
        algorithmField.Name = "V";
        algorithm = c_3b47f1bf(algorithmField, new c_ig(document, 0), c_hk.get_PdfRealConverter());
        var lengthField = new c_hh();
        lengthField.Name = "Length";
        // When Length reads as this 40, StandardSecurityHandler turns it into a 5-byte key (40 /
        // 8).
        length = c_3b47f1bf(lengthField, new c_ie(document, 40));
        var cryptFiltersField = new c_hh();
        cryptFiltersField.Name = "CF";
        cryptFilters = c_289ccf4d<c_id>(cryptFiltersField);
        var streamsFilterField = new c_hh();
        streamsFilterField.Name = "StmF";
        streamsFilter = c_3b47f1bf(streamsFilterField, new c_if(document, "Identity"));
        var stringsFilterField = new c_hh();
        stringsFilterField.Name = "StrF";
        stringsFilter = c_3b47f1bf(stringsFilterField, new c_if(document, "Identity"));
    }

    public c_if Filter {
        get { return filter.c_68a4ba03(); }

        set { filter.c_68a4bc57(value); }
    }

    public c_if SubFilter {
        get { return subFilter.c_68a4ba03(); }

        set { subFilter.c_68a4bc57(value); }
    }

    public c_ig Algorithm {
        get { return algorithm.c_68a4ba03(); }

        set { algorithm.c_68a4bc57(value); }
    }

    public c_ie Length {
        get { return length.c_68a4ba03(); }

        set { length.c_68a4bc57(value); }
    }

    public c_id CryptFilters {
        get { return cryptFilters.c_68a4ba03(); }

        set { cryptFilters.c_68a4bc57(value); }
    }

    public c_if StreamsFilter {
        get { return streamsFilter.c_68a4ba03(); }

        set { streamsFilter.c_68a4bc57(value); }
    }

    public c_if StringsFilter {
        get { return stringsFilter.c_68a4ba03(); }

        set { stringsFilter.c_68a4bc57(value); }
    }

    /// <summary>
    /// Returns a new 32-byte array holding up to 32 password bytes, with the start of
    /// PasswordPadding filling the rest. A 5-byte password keeps its 5 bytes plus 27 padding bytes.
    /// A 40-byte password is cut to its first 32 bytes. A null or empty password gives the 32
    /// padding bytes alone.
    /// </summary>
    public static byte[] PadPassword(byte[] password) {
        if (password == null) {
            password = new byte[0];
        }

        var padded = new byte[32];
        // count caps the copy at 32, so a longer password does not overrun padded.
        var count = password.Length > padded.Length ? padded.Length : password.Length;
        Array.Copy(password, 0, padded, 0, count);

        // padded.Length - password.Length is the number of bytes still empty after the password,
        // so the padding fills the array to exactly 32.
        if (password.Length < padded.Length) {
            Array.Copy(PasswordPadding, 0, padded, password.Length, padded.Length - password.Length);
        }

        return padded;
    }

    public abstract void Initialize(c_ia documentId, string password);

    public abstract byte[] DecryptString(int objectNumber, int generation, byte[] data);

    public abstract byte[] DecryptStream(int objectNumber, int generation, byte[] data);

    /// <summary>
    /// Only a Filter of "Standard" produces a handler: a StandardSecurityHandler loaded from the
    /// given dictionary through c_19c1ef09. Any other filter name returns null, so callers have to
    /// handle a filter that is not supported.
    /// </summary>
    public static PdfEncryptionDictionary Create(c_ip document, c_id dictionary) {
        var filterName = dictionary.c_d94be03d<c_if>("Filter").get_Value();

        switch (filterName) {
        case "Standard":
            var handler = new StandardSecurityHandler(document);
            handler.c_19c1ef09(dictionary);

            return handler;
        }

        return null;
    }
}
