/*
 * Pairs a GameServer with an integer user id as one value object.
 */
using SoltaTo.PB;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class ConnGameServerVO
{
    public GameServer server;
    public int nUserId;

    public ConnGameServerVO(GameServer s, int u)
    {
        server = s;
        nUserId = u;
    }
}
