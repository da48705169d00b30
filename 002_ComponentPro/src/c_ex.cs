/// <summary>
/// Adds up wall-clock time, read from DateTime.Now, over any number of start/stop intervals into a
/// running millisecond total. Starting while an interval is open keeps the earlier start time.
/// Stopping while no interval is open adds nothing.
/// </summary>
internal class c_ex
{
    private string name;

    private double totalMilliseconds;

    private bool running;

    private System.DateTime startTime;

    private bool started;

    private int count;

    public c_ex(string name)
    {
        this.name = name;
        totalMilliseconds = 0;
        running = false;
        started = false;
    }

    public void c_a15dad3c()
    {
        if (!started)
        {
            started = true;
        }

        if (!running)
        {
            startTime = System.DateTime.Now;
            running = true;
        }

        count++;
    }

    public void c_b86205dc()
    {
        if (running)
        {
            totalMilliseconds += (System.DateTime.Now - startTime).TotalMilliseconds;
            running = false;
        }
    }

    public void c_c2ad4cd1()
    {
        c_b86205dc();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public double get_TotalMilliseconds()
    {
        // An interval that is still open is not counted until a stop call closes it.
        return totalMilliseconds;
    }
}
