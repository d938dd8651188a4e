/*
 * Binds the AnimationTypePB rows of AnimationTypePB.data to the table base; TablePath is fixed,
 * and any assignment to it is ignored.
 */
namespace SoltaTo.PB.Table
{
    public class AnimationTypeTable : TableBase<AnimationTypePB, AnimationTypeData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "AnimationTypePB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(AnimationTypeData data)
        {
            base.Init(data.animationTypePB);
        }
    }
}
