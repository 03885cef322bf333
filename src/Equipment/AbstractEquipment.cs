namespace SI.ControllerMode.Equipment
{
    /// <summary>
    /// A device that parameter settings are sent to; the concrete devices are the caller's.
    /// </summary>
    public abstract class AbstractEquipment
    {
        public string IpAddress { get; set; }

        public int OutputId { get; set; }

        public int Index { get; set; }
    }
}
