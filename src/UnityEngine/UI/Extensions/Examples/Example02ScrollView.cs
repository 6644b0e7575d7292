/*
 * Feeds cell data to the scroll view. Awake hooks UpdatePosition to the controller's position
 * event. UpdateData, which needs Awake to have run first, stores the list, passes its count to the
 * controller and redraws the cells.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.UI.Extensions.Examples
{
    public class Example02ScrollView : FancyScrollView<Example02CellDto>
    {
        [SerializeField] ScrollPositionController scrollPositionController = default;

        protected override void Awake()
        {
            base.Awake();
            scrollPositionController.OnUpdatePosition.AddListener(UpdatePosition);
        }

        public void UpdateData(List<Example02CellDto> data)
        {
            this.cellData = data;
            
            scrollPositionController.SetDataCount(cellData.Count);
            
            UpdateContents();
        }

    }
}
