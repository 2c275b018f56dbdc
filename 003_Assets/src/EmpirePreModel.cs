/*
 * Model type holding a public reference to an EmpirePreControl.
 */
using UnityEngine;

internal class EmpirePreModel : Model
{
    public EmpirePreControl control;

    public EmpirePreModel()
    {
    }
}
