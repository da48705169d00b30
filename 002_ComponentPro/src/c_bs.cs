/// <summary>
/// Base class for every font table. It keeps the owning file and the table's absolute offset, and
/// reads through the file's one shared reader; subclasses parse themselves in c_19bbef13.
/// </summary>
internal abstract class c_bs
{
    private readonly c_br file;
    private readonly long offset;

    public c_bs(c_br file, long offset)
    {
        this.file = file;
        this.offset = offset;
    }

    public abstract void c_19bbef13(c_mj reader);

    protected c_mj Reader
    {
        get { return this.file.Reader; }
    }

    internal c_br File
    {
        get { return this.file; }
    }

    public long Offset
    {
        get { return this.offset; }
    }
}
