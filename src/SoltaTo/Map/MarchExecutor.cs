/*
 * Base for march executors. Init calls CreateModel, which by default calls CreateModelFromResource
 * and discards its result, so subclasses set ViewObj themselves. The other hooks are empty
 * defaults.
 */
using UnityEngine;

namespace SoltaTo.Map{
	public class MarchExecutor{
		public MarchExecutor()
		{
        }
        public GameObject ViewObj { get; set; }


        public void Init()
		{
			CreateModel();
		}

		public virtual void CreateModel()
		{
			CreateModelFromResource();
		}

		public virtual GameObject CreateModelFromResource()
		{
			return null;
		}

		public virtual void Show()
		{
			
		}

		public virtual void Hide()
		{

		}

		public virtual void Action()
		{
		}

		public virtual void UpdateExecutor(MarchRootVO vo)
		{
		}

		public virtual void Destroy()
		{
		}
		
	}

}
