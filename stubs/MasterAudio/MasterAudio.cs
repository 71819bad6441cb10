// Stand-in for the MasterAudio sound manager (DarkTonic.MasterAudio): no sound device; keeps the bus and group volumes and prints each sound played.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DarkTonic.MasterAudio
{
    public static class MasterAudio
    {
        /// <summary>
        /// Bus volumes by bus name, as last set (a bus never set plays at 1).
        /// </summary>
        public static readonly Dictionary<string, float> BusVolumes = new Dictionary<string, float>();

        /// <summary>
        /// Sound group volumes by group name, as last set (a group never set plays at 1).
        /// </summary>
        public static readonly Dictionary<string, float> GroupVolumes = new Dictionary<string, float>();

        /// <summary>
        /// The bus each sound group plays through, by group name (filled by whoever sets up the
        /// mixer, e.g. the host). A group without a bus is heard at its group volume only.
        /// </summary>
        public static readonly Dictionary<string, string> GroupBuses = new Dictionary<string, string>();

        /// <summary>
        /// The volume a group is heard at: its group volume times its bus volume.
        /// </summary>
        public static float GetPlayVolume(string sType)
        {
            float volume = GetVolume(GroupVolumes, sType);
            string bus;
            if (GroupBuses.TryGetValue(sType, out bus))
                volume *= GetVolume(BusVolumes, bus);
            return volume;
        }

        public static void PlaySound(string sType)
        {
            Console.WriteLine("MasterAudio: play " + sType + " at volume " + GetPlayVolume(sType).ToString(CultureInfo.InvariantCulture));
        }

        public static void SetBusVolumeByName(string busName, float newVolume)
        {
            BusVolumes[busName] = newVolume;
        }

        public static void SetGroupVolume(string sType, float volumeLevel)
        {
            GroupVolumes[sType] = volumeLevel;
        }

        public static void StopBus(string busName)
        {
            Console.WriteLine("MasterAudio: stop bus " + busName);
        }

        static float GetVolume(Dictionary<string, float> volumes, string name)
        {
            float volume;
            return volumes.TryGetValue(name, out volume) ? volume : 1f;
        }
    }
}
