/*
 * Describes a named circular area, a latitude and longitude center with a radius, which can be
 * tied to a program through ProgramId. Every property setter raises a property-changed
 * notification so that bound views update.
 */
using System;
using MvvmCross.ViewModels;

namespace Oblalin.SmartApp.Core.Services.Locations
{
    public class Location : MvxNotifyPropertyChanged
    {
        public const float RadiusFixed = 50f;
        private string name;
        private double longitude;
        private double latitude;
        private double radius;
        private string programId;

        public Location(string name, double latitude, double longitude, double radius)
        {
            // Each new instance gets a fresh GUID string as its Id; CloneFrom can overwrite it.
            Id = Guid.NewGuid().ToString();
            Name = name;
            Latitude = latitude;
            Longitude = longitude;
            Radius = radius;
        }

        public string Id { get; set; }

        public string Name
        {
            get => name;

            set
            {
                // Raises the change notification on every set, even when the new value equals the
                // old one.
                name = value; RaisePropertyChanged(() => Name);
            }
        }

        public double Longitude
        {
            get => longitude;

            set
            {
                longitude = value; RaisePropertyChanged(() => Longitude);
            }
        }

        public double Latitude
        {
            get => latitude;

            set
            {
                latitude = value; RaisePropertyChanged(() => Latitude);
            }
        }

        public double Radius
        {
            get => radius;

            set
            {
                radius = value; RaisePropertyChanged(() => Radius);
            }
        }

        public string ProgramId
        {
            get => programId;

            set
            {
                programId = value; RaisePropertyChanged(() => ProgramId);
            }
        }

        /// <summary>
        /// Copies Id, name, coordinates and radius from the other location but leaves ProgramId as
        /// it was.
        /// </summary>
        public void CloneFrom(Location location)
        {
            Id = location.Id;
            Name = location.Name;
            Latitude = location.Latitude;
            Longitude = location.Longitude;
            Radius = location.Radius;
        }
    }
}
