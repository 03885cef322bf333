using System.Collections.Generic;

namespace SI.ControllerMode.Equipment
{
    /// <summary>
    /// The shared selection of devices, filled by the caller.
    /// </summary>
    public class SelectedEquipmentManager
    {
        public List<AbstractEquipment> SelectedEquipmentList { get; } = new List<AbstractEquipment>();
    }
}
