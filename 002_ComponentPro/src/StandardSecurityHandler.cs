/*
 * Derives a document key from the password, the O, P, Length and R entries and the first document
 * ID. It then decrypts each string or stream with an RC4 key made from that document key plus the
 * object's number and generation. Initialize must run before DecryptString or DecryptStream,
 * because Crypt reads encryptionKey.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal class StandardSecurityHandler : PdfEncryptionDictionary {
    private readonly c_hd<c_ig> revision;
    private readonly c_hd<c_ih> owner;
    private readonly c_hd<c_ih> user;
    private readonly c_hd<c_ie> permissions;
    /// <summary>
    /// Null until the first Initialize. After that it holds the derived key and is never
    /// recomputed, so a later call with another password keeps the first key.
    /// </summary>
    private byte[] encryptionKey;

    public StandardSecurityHandler(c_ip document)
        : base(document) {
        var revisionField = new c_hh();
        revisionField.Name = "R";
        revisionField.IsRequired = true;
        revision = c_c97d065a<c_ig>(revisionField, c_hk.get_PdfRealConverter());
        var ownerField = new c_hh();
        ownerField.Name = "O";
        ownerField.IsRequired = true;
        owner = c_3b47f1bf<c_ih>(ownerField);
        var userField = new c_hh();
        userField.Name = "U";
        userField.IsRequired = true;
        user = c_3b47f1bf<c_ih>(userField);
        var permissionsField = new c_hh();
        permissionsField.Name = "P";
        permissionsField.IsRequired = true;
        permissions = c_3b47f1bf<c_ie>(permissionsField);
    }

    public c_ig Revision {
        get { return revision.c_68a4ba03(); }

        set { revision.c_68a4bc57(value); }
    }

    public c_ih Owner {
        get { return owner.c_68a4ba03(); }

        set { owner.c_68a4bc57(value); }
    }

    public c_ih User {
        get { return user.c_68a4ba03(); }

        set { user.c_68a4bc57(value); }
    }

    public c_ie Permissions {
        get { return permissions.c_68a4ba03(); }

        set { permissions.c_68a4bc57(value); }
    }

    public override void Initialize(c_ia documentId, string password) {
        if (encryptionKey == null) {
            // Only the element at index 0 of documentId enters the hash. With no documentId, that
            // part is left out of the input.
            var firstId = documentId == null ? null : documentId.c_d94be03d<c_ih>(0).get_Value();

            encryptionKey = ComputeEncryptionKey(
                password == null ? null : Encoding.GetEncoding("ISO-8859-1").GetBytes(password),
                firstId,
                Length.get_Value(),
                (int)Revision.get_Value(),
                Owner.get_Value(),
                Permissions.get_Value(),
                false);
        }
    }

    public override byte[] DecryptString(int objectNumber, int generation, byte[] data) {
        return Crypt(objectNumber, generation, data);
    }

    public override byte[] DecryptStream(int objectNumber, int generation, byte[] data) {
        return Crypt(objectNumber, generation, data);
    }

    /// <summary>
    /// Hashes the padded password, the O value, four bytes of P and the first ID. It then sizes the
    /// key from R and Length and, from revision 3 on, rehashes it 50 times.
    /// </summary>
    private static byte[] ComputeEncryptionKey(
        byte[] password,
        byte[] firstId,
        int keyLength,
        int revisionNumber,
        byte[] ownerValue,
        int permissionFlags,
        bool metadataUnencrypted) {
        var input = new List<byte>();
        var paddedPassword = PadPassword(password);
        input.AddRange(paddedPassword);
        input.AddRange(ownerValue);
        var permissionBytes = new byte[4];
        c_gy.c_fefe03ab(permissionFlags, permissionBytes);
        input.AddRange(permissionBytes);

        if (firstId != null) {
            input.AddRange(firstId);
        }

        if (revisionNumber >= 5) {
            if (metadataUnencrypted) {
                var metadataMarker = new byte[4];
                for (var index = 0; index < 4; index++) {
                    metadataMarker[index] = 0xFF;
                }

                input.AddRange(permissionBytes);
            }
        }

        var hash = c_hq.c_7aa0065c(input.ToArray());

        // Revision 2 gives 5 bytes. Otherwise Length / 8 is clamped to at least 5 and at most the
        // hash length, so Length 128 gives 16 and Length 40 gives 5.
        var keySize = revisionNumber == 2 ? 5 : keyLength / 8;

        if (keySize < 5) {
            keySize = 5;
        }

        if (keySize > hash.Length) {
            keySize = hash.Length;
        }

        var key = new byte[keySize];

        if (revisionNumber >= 3) {
            // Each round hashes only the first keySize bytes of the previous hash, so the result
            // depends on the key size as well as on the input.
            for (var round = 0; round < 50; round++) {
                Array.Copy(hash, key, key.Length);
                hash = c_hq.c_7aa0065c(key);
            }
        }

        Array.Copy(hash, key, key.Length);

        return key;
    }

    /// <summary>
    /// Appends three bytes of the object number and two of the generation to the document key,
    /// hashes the result, and uses the first min(16, key length + 5) bytes as the RC4 key. A 5-byte
    /// document key gives a 10-byte RC4 key, and a 16-byte one gives 16. Because RC4 only XORs, the
    /// same call both encrypts and decrypts, which is why both Decrypt methods share it.
    /// </summary>
    private byte[] Crypt(int objectNumber, int generation, byte[] data) {
        var objectKey = new byte[encryptionKey.Length + 5];
        Array.Copy(encryptionKey, objectKey, encryptionKey.Length);

        var objectNumberBytes = new byte[3];
        c_gy.c_fefe03ab(objectNumber, objectNumberBytes);

        var generationBytes = new byte[2];
        c_gy.c_fefe03ab(generation, generationBytes);

        Array.Copy(objectNumberBytes, 0, objectKey, encryptionKey.Length, objectNumberBytes.Length);
        Array.Copy(generationBytes, 0, objectKey, encryptionKey.Length + objectNumberBytes.Length, generationBytes.Length);

        objectKey = c_hq.c_7aa0065c(objectKey);

        var keySize = Math.Min(0x10, encryptionKey.Length + 5);
        var rc4Key = new byte[keySize];
        Array.Copy(objectKey, rc4Key, keySize);

        // A new cipher for each call gives each object a fresh keystream that starts at position
        // zero.
        var cipher = new Rc4Cipher();
        cipher.Initialize(rc4Key);

        var result = new byte[data.Length];
        cipher.Process(data, result);

        return result;
    }
}
