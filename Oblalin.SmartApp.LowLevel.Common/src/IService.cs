/*
 * Contract for a GATT service listing its characteristics, with DiscoverCharacteristics matched by
 * the CharacteristicsDiscovered event.
 */
using System;

namespace Oblalin.SmartApp.LowLevel.Common
{
    public interface IService
    {
        event EventHandler CharacteristicsDiscovered;

        string Name { get; }

        string UUID { get; }

        ICharacteristic[] Characteristics { get; }

        void DiscoverCharacteristics();
    }
}
