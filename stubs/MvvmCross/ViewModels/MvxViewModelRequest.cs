// Stand-in for MvvmCross's MvxViewModelRequest: what the presenter is asked to show, with the presentation values.
using System;
using System.Collections.Generic;

namespace MvvmCross.ViewModels
{
    public class MvxViewModelRequest
    {
        public MvxViewModelRequest(Type viewModelType)
        {
            ViewModelType = viewModelType;
        }

        public Type ViewModelType { get; }

        public IDictionary<string, string> PresentationValues { get; set; }
    }
}
