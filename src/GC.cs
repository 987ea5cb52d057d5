namespace ATW_System
{
    /// <summary>
    /// Codes shared by the screens. iBrand is the preference's Brand: which model-name column
    /// (_F, _G, else _X) is shown.
    /// </summary>
    public static class GC
    {
        public enum iBrand { PELVITIA = 0, PELVITIA_General = 1 }
    }
}
