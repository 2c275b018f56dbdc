// Team game ids (TeamControl.RegisterGame). Value not fixed by the code: distinct from the literal ids 2, 3, 110 in use.
public enum AmuseGameType
{
    emLinwei = 100,
}
