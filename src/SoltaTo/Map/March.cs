/*
 * Pairs a footprint entity and a march-root entity built from the same MarchRootVO and drives them
 * together: creation, data updates, show and hide, the arrival action and destruction. Both
 * entities receive MarchCallBack when they are made, so it must be assigned before CreateMarch.
 */
using SoltaTo.Entity;
using SoltaTo.PB.Proto;
///<summary>
///行军主体
///</summary>
namespace SoltaTo.Map
{
    public class March
    {
        //avatar
        public FootPrintEntity FootPrint { get; set; }
        //根结点（包括行军，本地行军，采集，掠夺的图片表现形式）
        public MarchRootEntity MarchRoot { get; set; }
        //数据VO
        public MarchRootVO EntityVO { get; set; }
        //是否显示
        public bool IsShow { get; private set; }
        //回调
        public Callback<object> MarchCallBack { get; set; }

        public March() { }

        ///<summary>
        ///创建行军
        ///<param name="vo">接收行军数据</param>
        ///</summary>
        public bool CreateMarch(MarchRootVO vo)
        {
            EntityVO = vo;
            // Short-circuits: if the footprint fails, the root is never created and MarchRoot
            // stays null, while EntityVO is already set.
            return CreateFootPrintEntity(vo) && CreateMarchRootEntity(vo);
        }

        ///<summary>
        ///更新行军数据
        ///</summary>
        public void UpdateMarch(MarchRootVO vo)
        {
            EntityVO = vo;
            // Assumes both entities exist; after DestroyMarch(true) they are null.
            FootPrint.UpdateEntity(vo);
            MarchRoot.UpdateEntity(vo);
            Show();
        }

        ///<summary>
        ///行军到达等待
        ///</summary>
        public void OnAction()
        {
            FootPrint.Hide();
            MarchRoot.OnAction();
        }

        ///<summary>
        ///行为完毕
        ///</summary>
        public bool IsAction()
        {
            // False once MarchRoot has been dropped, for example after DestroyMarch(true).
            if (MarchRoot)
            {
                return MarchRoot.IsAction();
            }
            return false;
        }

        ///<summary>
        ///隐藏行军
        ///</summary>
        public void Hide()
        {
            FootPrint.Hide();
            MarchRoot.Hide();
            IsShow = false;
        }

        ///<summary>
        ///显示行军
        ///</summary>
        public void Show()
        {
            FootPrint.Show();
            MarchRoot.Show();
            IsShow = true;
        }

        public bool IsEntirelyRelease()
        {
            // Counts as released when either object is gone or inactive, not only when both are.
            if (FootPrint.EntityObj == null || MarchRoot.EntityObj == null)
            {
                return true;
            }

            if (!FootPrint.EntityObj.activeSelf || !MarchRoot.EntityObj.activeSelf)
            {
                return true;
            }

            return false;
        }
        ///是否销毁VO
        public void DestroyMarch(bool isRemove = true)
        {
            //销毁脚印
            FootPrint.Destroy(isRemove);
            //销毁根部
            MarchRoot.Destroy(isRemove);

            // With false, both entities are destroyed but their references and the VO stay on this
            // March, so UpdateMarch can still reach them; with true, all three are cleared.
            if (isRemove)
            {
                FootPrint = null;
                MarchRoot = null;
                EntityVO = null;
            }
        }

        ///<summary>
        ///创建自己脚印数据
        ///<param name="vo">接收行军数据</param>
        ///</summary>
        private bool CreateFootPrintEntity(MarchRootVO vo)
        {
            FootPrint = CreateEntity<FootPrintEntity>(vo);
            return FootPrint != null;
        }


        ///<summary>
        ///创建行军根数据
        ///<param name="vo">接收行军数据</param>
        ///</summary>
        private bool CreateMarchRootEntity(MarchRootVO vo)
        {
            MarchRoot = CreateEntity<MarchRootEntity>(vo);
            return MarchRoot != null;
        }

        ///<summary>
        ///创建实体
        ///<param name="vo">行军数据</param>
        ///</summary>
        private T CreateEntity<T>(MarchRootVO vo) where T : Entity<MarchRootVO>, new()
        {
            T t = new T();
            // Assigned before Create so the callback is already in place while the entity sets
            // itself up.
            t.ExternalCallBack = this.MarchCallBack;
            bool success = t.Create(vo);
            if (success == true)
            {
                return t;
            }

            // On failure the new instance is discarded and null is returned, which the Create
            // helpers above turn into false.
            Debuger.LogError("Create " + typeof(T).Name + " Error!");
            return null;
        }
    }
}
