/*
 * Handles the JPEG start-of-frame marker by reading a frame header from the decoder state's reader
 * and storing it on that state.
 */
using PdfInspector.Imaging.Jpeg;

internal class StartOfFrameMarkerHandler : JpegMarkerHandler {
    private readonly JpegScanDecoder scanDecoder;

    public JpegScanDecoder ScanDecoder {
        get { return scanDecoder; }
    }

    public override JpegMarker MarkerType {
        get { return JpegMarker.StartOfFrame; }
    }

    public StartOfFrameMarkerHandler(JpegScanDecoder decoder)
    {
        this.scanDecoder = decoder;
    }

    public override void Process(JpegDecoderState state) {
        JpegFrameHeader header = new JpegFrameHeader();
        header.Read(state.Reader);
        // Assignment replaces any frame header stored earlier on this state.
        state.FrameHeader = header;
    }
}
