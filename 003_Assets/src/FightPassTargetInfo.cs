/*
 * Plain data holder pairing a PassportAchieve with id, score, status and next flag.
 */
using entity;
using System.Runtime.CompilerServices;

public class FightPassTargetInfo
{
    public PassportAchieve info;
    public int id;
    public bool isnext;
    public int score;
    public int status;
}
