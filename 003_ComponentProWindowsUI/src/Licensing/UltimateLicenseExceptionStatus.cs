namespace ComponentPro.Licensing.PdfViewer {   public enum UltimateLicenseExceptionStatus {    InvalidKey = 0,    InvalidDate = 1,    LicenseExpired = 2,    InvalidVersion = 3,   }
 }
