// Stand-in for the Unity engine: Animator, which keeps the state last played and plays nothing.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private string state = "";

        public float speed { get; set; } = 1f;

        public void Play(string stateName) { state = stateName; }
        public void CrossFade(string stateName, float transitionDuration) { state = stateName; }

        // No state machine runs, so parameters change nothing.
        public void SetTrigger(string name) { }
        public void SetBool(string name, bool value) { }
    }
}
