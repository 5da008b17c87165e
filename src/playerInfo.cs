/*
 * Holds one player's record (name, nationality code, kills, deaths, medals, rank code and a
 * local-player flag), all of it set by the single constructor.
 */
using UnityEngine;

public class playerInfo {
    public string Name = "";
    public string nationality = "GLOB";
    public int kills = 0, deaths = 0, medals = 0, rankCode = 0;
    public bool islocal;

    /// <summary>
    /// Each argument overwrites its field in order, so the field defaults never survive
    /// construction; pn becomes nationality and local becomes islocal.
    /// </summary>
    public playerInfo(string name, int kil, int dead, int mead, int rank, string pn, bool local) {
        Name = name;
        kills = kil;
        deaths = dead;
        medals = mead;
        rankCode = rank;
        nationality = pn;
        islocal = local;
    }
}
