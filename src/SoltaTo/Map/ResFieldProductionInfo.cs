/*
 * Holds a resource field's production reply. The constructor copies the id, produce value, start
 * time, produce speed and pet info straight from a ReadFieldResp, and wraps the reply's soldiers
 * in a TroopsInfo.
 */
using SoltaTo.PB.Proto;

namespace SoltaTo.Map
{
    public class ResFieldProductionInfo
    {
        public ResFieldProductionInfo(ReadFieldResp resp)
        {
            ServerID = resp.id;
            ResProduction = resp.produce_value;
            StartTime = resp.time;
            GatheringSpeed = resp.produce_speed;
            // The troops are the only field built into a new object rather than copied from the
            // response.
            TroopsData = new TroopsInfo(resp.soldiers);
            petInfo = resp.petinfo;
        }

        //id
        public int ServerID { get; set; }
        //资源产量，在产量加速中，38-40加速道具和42-44加速道具,只会在对应的
        //加速类型的采集速度和资源产量二选一不为0
        public int ResProduction { get; set; }
        //开始时间
        public int StartTime { get; set; }
        public float GatheringSpeed { get; set; }
        //兵排列信息
        public TroopsInfo TroopsData { get; set; }
        public PetInfo petInfo { get; set; }
    }
}
