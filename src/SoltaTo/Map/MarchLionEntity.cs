/*
 * Shows the unit model of a march. The prefab path comes from the ArmyData given to the second
 * constructor. The model is parented under the march root, scaled uniformly by the army's unit
 * scale and turned to face the march's world direction. On creation and on each update the
 * rotation is rebuilt from EntityVO.WorldDir and then handed to MapDataUtil.GetMarchLionRotation.
 * After creation, the skinned meshes under the first child get a texture chosen by the current
 * lion's calculated type. Attack, Show, Hide and SetPosition act directly on the loaded object.
 */
using UnityEngine;


namespace SoltaTo.Map
{
    public class MarchLionEntity : Entity.NpcEntity<MarchRootVO>
    {
        #region Field
        private ArmyData armydata;
        private Animator animator;
        private string m_prefabPath = string.Empty;
        public MarchRootEntity rootEntity { get; private set; }
        #endregion Field
        #region Init

        public MarchLionEntity()
            : base() { }
        public MarchLionEntity(MarchRootEntity entity,ArmyData data)
            : base() { 
            rootEntity = entity;
            armydata = data;
            m_prefabPath = data.PrefabPath;
        }

        public override bool Create(MarchRootVO vo)
        {
            return Create(vo,true);
        }

        protected override string GetResPath()
        {
            return m_prefabPath;
        }

        protected override void InitEntity()
        {
            // If the root's object has already been released, the root's LastTransform is used
            // instead. MarchRootEntity.Destroy records it before clearing EntityObj.
            EntityObj.transform.parent = rootEntity.EntityObj == null ? rootEntity.LastTransform : rootEntity.EntityObj.transform;
            EntityObj.transform.localPosition = Vector3.zero;
            EntityObj.transform.localScale = new Vector3(armydata.UnitLocalScale, armydata.UnitLocalScale, armydata.UnitLocalScale);
            EntityObj.transform.name = EntityVO.ServerID.ToString();
            // The model must be child 0 of the prefab. Attack only works if an Animator sits on
            // that child, and ChangeModelTexture searches the same child.
            animator = EntityObj.transform.GetChild(0).GetComponent<Animator>();
            // The Vector2 direction becomes a forward vector with z = 0, and the up vector is
            // negative Z. MapDataUtil is called after this, so it sees the freshly set rotation.
            EntityObj.transform.rotation = Quaternion.LookRotation(EntityVO.WorldDir, new Vector3(0, 0, -1));
            MapDataUtil.GetMarchLionRotation(this);

            ChangeModelTexture();
        }
        #endregion Init

        #region Update

        public override void UpdateEntity(MarchRootVO vo)
        {
            base.UpdateEntity(vo);
            EntityObj.transform.rotation = Quaternion.LookRotation(EntityVO.WorldDir, new Vector3(0, 0, -1));
            MapDataUtil.GetMarchLionRotation(this);
        }
        #endregion Update

        public void Attack(){
            if(animator){
                animator.Play("Attack");
            }
        }
        #region Event

        public override void Hide()
        {
            this.EntityObj.SetActive(false);
        }

        public override void Show()
        {
            this.EntityObj.SetActive(true);
        }
        #endregion Event

        /// <summary>
        /// Sets the local position, which is relative to the march root. It does nothing while the
        /// object is absent.
        /// </summary>
        public void SetPosition(Vector2 pos) {
            if (this.EntityObj) {
                this.EntityObj.transform.localPosition = pos;
            }
        }

        /// <summary>
        /// Leaves the textures unchanged when there is no current lion, no calculated type, or no
        /// texture stored for that type's ID.
        /// </summary>
        public void ChangeModelTexture() {
            LionData curLionData = Singleton<LionDataCenter>.Instance.GetCurLion();

            if (curLionData == null) {
                return;
            }

            PB.Table.LionCharacterPB pbEvilType = curLionData.GetEvilTypeByCalc();

            if (pbEvilType == null) {
                return;
            }

            Transform modeChild = EntityObj.transform.GetChild(0);

            if (modeChild == null) {
                return;
            }

            SkinnedMeshRenderer[] armMeshRenderer = modeChild.GetComponentsInChildren<SkinnedMeshRenderer>(true);

            for (int i = 0; i < armMeshRenderer.Length; i++)
            {
                Material[] materials = armMeshRenderer[i].sharedMaterials;
                if (materials.Length > 0)
                {
                    int skinId = pbEvilType.ID;
                    if (Singleton<LionDataCenter>.Instance.textureDic.ContainsKey(skinId))
                    {
                        // Assigning through .material gives this renderer its own material
                        // instance, so renderers that share the original material keep their
                        // texture.
                        armMeshRenderer[i].material.mainTexture = Singleton<LionDataCenter>.Instance.textureDic[skinId];
                    }
                }
            }
        }
    }
}
