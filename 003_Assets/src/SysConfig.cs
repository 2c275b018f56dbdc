/*
 * Declares SysConfig with a single public bool field, hidden_lover_nick, initially false.
 */
using System.Runtime.CompilerServices;

internal class SysConfig
{
	public bool hidden_lover_nick;
}
