/*
 * Observable model of one program: side, number, icon, bass and treble levels, type and parent id,
 * with change notifications for the bound properties. SetDisplayName derives DisplayName from the
 * type, number and name. CloneFrom copies another program's editable state into this instance,
 * while Id, LinkTag and IsDemo stay fixed.
 */
using System;
using MvvmCross.ViewModels;

namespace Oblalin.SmartApp.Core.Services.Programs
{
    public class Program : MvxNotifyPropertyChanged
    {
        private ProgramSide side;
        private string name;
        private int icon;
        private int programNumber;

        /// <summary>
        /// Assigning Name runs SetDisplayName while ProgramType and programNumber still hold their
        /// defaults, so SetDisplayName is called again once every field is set. A null id gets a
        /// new GUID. An empty linkTag becomes the name followed by the number, e.g. "Music" and 3
        /// give "Music3".
        /// </summary>
        public Program(string name, string linkTag, ProgramSide side, int programNumber, int icon, int bassLevel, int trebleLevel, string parentProgramId, bool isDemo, ProgramType programType = ProgramType.Original, string id = null)
        {
            Id = id ?? Guid.NewGuid().ToString();
            Name = name;
            Side = side;
            ProgramNumber = programNumber;
            Icon = icon;
            ProgramType = programType;
            BassLevel = bassLevel;
            TrebleLevel = trebleLevel;
            ParentId = parentProgramId;
            IsDemo = isDemo;
            SetDisplayName();
            LinkTag = string.IsNullOrEmpty(linkTag) ? this.name + this.programNumber : linkTag;
        }

        public string Id { get; }

        public string Name
        {
            get => name;
            set
            {
                name = value;
                SetDisplayName();
                RaisePropertyChanged(() => Name);
            }
        }

        /// <summary>
        /// Recomputed only when Name is set, in the constructor and in CloneFrom; setting
        /// ProgramType or ProgramNumber alone leaves it as it was.
        /// </summary>
        public string DisplayName { get; private set; }

        public int Icon
        {
            get => icon;
            set
            {
                icon = value;
                RaisePropertyChanged(() => Icon);
            }
        }

        public ProgramType ProgramType { get; set; }

        public ProgramSide Side
        {
            get => side;
            set
            {
                side = value;
                RaisePropertyChanged(() => Side);
            }
        }

        public int BassLevel { get; set; }

        public int TrebleLevel { get; set; }

        public int ProgramNumber
        {
            get => programNumber;
            set
            {
                programNumber = value;
                RaisePropertyChanged(() => ProgramNumber);
            }
        }

        public string ParentId { get; set; }

        public string LinkTag { get; }

        public bool IsDemo { get; }

        /// <summary>
        /// Each setter used here raises its own change notification. SetDisplayName is repeated at
        /// the end because the Name setter ran before ProgramType was copied.
        /// </summary>
        public void CloneFrom(Program program)
        {
            Name = program.Name;
            Icon = program.Icon;
            ProgramType = program.ProgramType;
            Side = program.Side;
            ProgramNumber = program.ProgramNumber;
            TrebleLevel = program.TrebleLevel;
            BassLevel = program.BassLevel;
            ParentId = program.ParentId;
            SetDisplayName();
        }

        private void SetDisplayName()
        {
            // Original and Streaming programs show their number, e.g. ProgramNumber 2 shows "2";
            // every other type shows its name.
            DisplayName = (ProgramType == ProgramType.Original || ProgramType == ProgramType.Streaming) ? programNumber.ToString() : name;
            RaisePropertyChanged(() => DisplayName);
        }
    }
}
