/// <summary>
/// Three integer states, Idle, Pending and Done; default(DispatchState) is Idle.
/// </summary>
internal enum DispatchState : int {
	Idle = 0,
	Pending = 1,
	Done = 2,
}
