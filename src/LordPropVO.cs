/// <summary>
/// Data holder for a lord's battle record: id, wins, losses, attack and defence results, defence
/// win rate, scouting, kills, deaths and heals; LordProfileWindow.InitLordProfile reads these
/// fields in this order.
/// </summary>
public class LordPropVO {

    public LordPropVO()
    {
        
    }

    public int id { get; set; }

    public int win_times { get; set; }

    public int lose_times { get; set; }
    public int atk_win_times { get; set; }
    public int atk_lose_times { get; set; }
    public int def_win_times { get; set; }
    public int def_win_rate { get; set; }
    public int recon_times { get; set; }
    public int kill_num { get; set; }
    public int dead_num { get; set; }
    public int heal_num { get; set; }

}
