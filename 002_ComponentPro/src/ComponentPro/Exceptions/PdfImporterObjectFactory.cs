namespace ComponentPro.Exceptions {
    using System;
    using System.Reflection.Emit;

    /// <summary>
    /// Creates instances of classes whose constructor takes a single <see cref="PdfImporter"/> argument.
    /// </summary>
    internal static class PdfImporterObjectFactory {
        /// <summary>
        /// One cache is shared by every type created with a PdfImporter argument.
        /// </summary>
        private static FastObjectFactory<PdfImporter> factory = new FastObjectFactory<PdfImporter>();

        public static T Create<T>(PdfImporter importer) {
            // T must have a public constructor taking a PdfImporter, or InvalidDataException is
            // thrown.
            return (T)PdfImporterObjectFactory.factory.GetCreateMethod(typeof(T)).Invoke(importer);
        }

        public static Object Create(Type type, PdfImporter importer) {
            return factory.GetCreateMethod(type).Invoke(importer);
        }
    }
}
