// Stand-in for Unity UI Extensions (UnityEngine.UI.Extensions): only what the examples use. The scroll
// view keeps its data and position and updates its cells from them; the controller keeps the data
// count and tells its listeners the position.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI.Extensions
{
    public class FancyScrollView<TData> : MonoBehaviour
    {
        protected List<TData> cellData = new List<TData>();
        float currentPosition;

        /// <summary>The data shown in the cells, from the current position on.</summary>
        public List<TData> Cells { get; } = new List<TData>();

        protected virtual void Awake()
        {
        }

        protected void UpdateContents()
        {
            Cells.Clear();
            for (int i = Math.Max(0, (int)currentPosition); i < cellData.Count; i++)
            {
                Cells.Add(cellData[i]);
            }
        }

        protected void UpdatePosition(float position)
        {
            currentPosition = position;
            UpdateContents();
        }
    }

    public class ScrollPositionController : MonoBehaviour
    {
        public class UpdatePositionEvent
        {
            readonly List<Action<float>> listeners = new List<Action<float>>();

            public void AddListener(Action<float> call) => listeners.Add(call);

            public void Invoke(float position) => listeners.ForEach(call => call(position));
        }

        public UpdatePositionEvent OnUpdatePosition = new UpdatePositionEvent();
        float position;
        int dataCount;

        public void SetDataCount(int count)
        {
            dataCount = count;
            position = Math.Clamp(position, 0, Math.Max(0, dataCount - 1));
            OnUpdatePosition.Invoke(position);
        }
    }

    public class SoftMaskScript : MonoBehaviour
    {
        public float CutOff;
    }

    public class CooldownButton : MonoBehaviour
    {
        public float CooldownTimeout;
        public float CooldownTimeElapsed;

        void Update()
        {
            CooldownTimeElapsed = Math.Min(CooldownTimeout, CooldownTimeElapsed + Time.deltaTime);
        }
    }
}
