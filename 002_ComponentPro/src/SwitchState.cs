/// <summary>
/// Two-valued integer switch; Off is 0 and therefore the default.
/// </summary>
internal enum SwitchState : int {
	Off = 0,
	On = 1,
}
