/*
 * Production state for non-resource buildings. Enter turns on the Product click state, shows the
 * progress bar and posts BUILD_PRODUCT. Exit reverses both and posts BUILD_PRODUCT_COMPLETE.
 * Resource fields return early from Enter and Exit, so for them this state does nothing here.
 */
using SoltaTo.FSM;

public class ProductState : State<CityState,CityFSMComponent> {

	public ProductState() : base(CityState.Product) {
		
	}

	CityEntityVO _vo{
		get{ return Machine.EntityOwner.EntityVO; }
	}
	
	public override void Enter(params object[] args) {
		if( CityMgr.IsResField(_vo.Type)) {
			return;
		}
		
		// 设置生产点击状态
		if (Machine.EntityOwner.Product != null) {
			Machine.EntityOwner.Product.UpdateProductState(true);
		}

		// 显示生产进度条
		if (Machine.EntityOwner.Progress != null) {
			Machine.EntityOwner.Progress.ShowView();
		}

		AppFacade.Instance.SendNotification<CityEntityVO>("BUILD_PRODUCT", _vo);
	}

	public override void Execute(params object[] args) {
		
	}

	public override void Exit(params object[] args) {
		if( CityMgr.IsResField(_vo.Type)) {
			return;
		}
		
		// 取消生产点击状态
		if (Machine.EntityOwner.Product != null) {
			Machine.EntityOwner.Product.UpdateProductState(false);
		}
		
		// 隐藏生产进度条
		if (Machine.EntityOwner.Progress != null) {
			Machine.EntityOwner.Progress.HideView();
		}

		AppFacade.Instance.SendNotification<CityEntityVO>("BUILD_PRODUCT_COMPLETE", _vo);
	}
}
