/*
 * Moves a march object in a straight line from its start toward its target while the FSM is in the
 * Move state. Enter places it at the point the server says it has reached, extrapolated to the
 * current server time. Each Execute then advances it by speed times frame time and interpolates
 * over the distance left. On reaching the target it switches state by action type: forward attacks
 * go to Action when the path is in view and to Done when not, PVE stage attacks always go to
 * Action, and collection out of view goes to Done.
 */
using System;
using UnityEngine;
using SoltaTo.PB.Table;
using SoltaTo.FSM;

namespace SoltaTo.Map
{
    public class MarchMoveState : State<MarchState, MarchFSMComponent>
    {
        //行军物体
        private GameObject entityObj;
        //行军起始位置
        private Vector2 startPosition = Vector2.zero;
        //当前移动距离
        private float currentDistance;
        //剩余距离
        private float remainDistance;
        public MarchMoveState() : base(MarchState.Move)
        {

        }

        private MarchRootVO vo { get { return Machine.EntityOwner.EntityVO; } }

        //初始化
        public override void Initialize()
        {
            base.Initialize();

            // Cached once; Enter and Move do nothing while it is null.
            entityObj = Machine.EntityOwner.EntityObj;
        }

        //进入
        public override void Enter(params object[] args)
        {
            if (vo == null)
            {
                return;
            }

            if (entityObj == null)
            {
                return;
            }

            //进度时间,"lpsrate": 12454,行军占总线的比例
            float startDis = Vector2.Distance(vo.WorldStartPos, vo.WorldTargetPos);
            // line_pos_rate is in ten-thousandths of the line, so the distance covered by the last
            // server update is the line length times rate / 10000.
            float posPerTime = (float)startDis * vo.Progress.line_pos_rate / 10000;
            //客户端自己运行的距离 = 模拟占的比例 + 行军速度 * (当前客户端时间 - 最后服务器时间)
            float deltaTime = vo.Speed * (TimeDataMgr.Instance.ServerTime - vo.Progress.last_update_time);
            //最终距离 = 客户端运行的距离 + 模拟占的比例
            float realRunTime = posPerTime + deltaTime;
            // Worked example: start (0,0), target (100,0) and rate 2500 give 25; speed 2 with 5
            // time units since last_update_time adds 10, so the march is placed at (35,0) and
            // remainDistance becomes 65.
            startPosition = new Vector2(realRunTime / startDis * (vo.WorldTargetPos.x - vo.WorldStartPos.x) + vo.WorldStartPos.x, realRunTime / startDis * (vo.WorldTargetPos.y - vo.WorldStartPos.y) + vo.WorldStartPos.y);
            currentDistance = 0;
            remainDistance = Vector2.Distance(startPosition, vo.WorldTargetPos);
            // Every position this state writes uses z = -13.
            Vector3 pos = new Vector3(startPosition.x, startPosition.y, -13f);
            entityObj.transform.position = pos;
        }

        public void Return()
        {
            // Restarts from WorldStartPos over the whole line rather than from the extrapolated
            // point.
            currentDistance = 0;
            startPosition = Machine.EntityOwner.EntityVO.WorldStartPos;
            remainDistance = Vector2.Distance(startPosition, vo.WorldTargetPos);
        }

        private void Move()
        {
            if (entityObj == null)
            {
                return;
            }

            if (Machine.EntityOwner.EntityVO == null)
            {
                return;
            }

            // Distance counts from startPosition, so the lerp fraction below runs from 0 to 1 over
            // remainDistance.
            currentDistance += Time.deltaTime * vo.Speed;

            // The object is not snapped to the target here; it keeps the last interpolated
            // position. While the state stays Move, this branch runs every frame.
            if (currentDistance >= remainDistance)
            {
                if (Machine.EntityOwner.EntityVO.ActionType == MarchActionType.Attack && Machine.EntityOwner.EntityVO.StepType == MarchStepType.Forward)
                {
                    // Prevents re-entering Action once the attack has switched to it.
                    if (!Machine.IsCurrentState(MarchState.Action))
                    {
                        // Uses the same visibility rule as MapMarchMgr: a path that does not cross
                        // the circle of 80% camera radius counts as out of view, so the attack
                        // skips straight to Done.
                        if (!MathUtiExtensions.LineInterCircle(GameCamera.SceneCamera.transform.position, GameCamera.Radius * 0.8f, vo.WorldStartPos, vo.WorldTargetPos))
                        {
                            Debuger.Log("行军:" + Machine.EntityOwner.EntityVO.ServerID + "移动到终点时，不在视野范围内转换为完成状态");
                            Machine.ChangeState(MarchState.Done);
                        }
                        else
                        {
                            //到达终点切换视野
                            MapScenceController.Instance.QuitLookAtMarchRoot();
                            //改变状态，切换攻击
                            Machine.ChangeState(MarchState.Action);
                            Debuger.Log("行军:" + Machine.EntityOwner.EntityVO.ServerID + "移动到终点时，在视野范围内转换为行为状态");
                        }
                    }
                }
                else if (Machine.EntityOwner.EntityVO.ActionType == MarchActionType.PVEStageAttack)
                {
                    Machine.ChangeState(MarchState.Action);
                }
                else
                {
                    // Only collection out of view changes state; other arrivals leave the state
                    // unchanged here.
                    OnMoveFinished();
                }
                return;
            }

            Vector2 position = Vector2.Lerp(startPosition, vo.WorldTargetPos, currentDistance / remainDistance);
            Vector3 pos = new Vector3(position.x, position.y, -13f);
            entityObj.transform.position = pos;
        }

        private void OnMoveFinished()
        {
            MarchActionType type = Machine.EntityOwner.EntityVO.ActionType;
            if (type == MarchActionType.Collection)
            {
                if (!MathUtiExtensions.LineInterCircle(GameCamera.SceneCamera.transform.position, GameCamera.Radius * 0.8f, vo.WorldStartPos, vo.WorldTargetPos))
                {
                    Machine.ChangeState(MarchState.Done);
                }
            }
        }

        //执行
        public override void Execute(params object[] args)
        {
            Move();
        }

        //退出
        public override void Exit(params object[] args)
        {
            Debuger.Log("退出移动状态");
        }
    }
}
