/*
 * Two WPF binding sources keep their values in private fields and raise PropertyChanged from every
 * setter, so any control bound to a property reads it again after it is assigned. BindingCls holds
 * one bool and one Visibility, and BtnOPName holds twelve string labels. Each setter stores the
 * value before it notifies, so a handler that reads the property during the event sees the new
 * value. The two classes share no state, and neither do their properties. Setters notify even when
 * the new value equals the old one.
 */
using System.Text.Json;
using System.Windows;
using System.Net.NetworkInformation;
using System.ComponentModel;


using System.Windows.Media.Animation;

using Newtonsoft.Json;
using Microsoft.Win32;
using OpenHardwareMonitor.Hardware;

namespace ConfigAp {
    /// <summary>
    /// Until first set, IsEnabled is false and SlProp is Visibility.Visible, which is the enum's
    /// zero value.
    /// </summary>
    class BindingCls : INotifyPropertyChanged {

        private Visibility _visible;
        private bool _btmp;

        public bool IsEnabled {
            get => _btmp;
            set {
                _btmp = value;
                // The string must match the property name exactly, or bound targets listening for
                // IsEnabled are never refreshed.
                NotifyPropertyChanged("IsEnabled");
            }
        }
        public Visibility SlProp {
            get => _visible;
            set {
                _visible = value;
                NotifyPropertyChanged("SlProp");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler is attached, and does nothing when none is. It is
        /// public, so a caller can force a named property to refresh without assigning it.
        /// </summary>
        public void NotifyPropertyChanged(string Prop) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(Prop)) ;
    }
    /// <summary>
    /// Each label stays null until its setter runs, and a bound text control shows nothing until
    /// then.
    /// </summary>
    class BtnOPName : INotifyPropertyChanged {
        private string _LBtnCont;
        private string _RBtnCont;
        private string _RForwardCont;
        private string _RBackwardCont;
        private string _LForwardCont;
        private string _LBackwardCont;
        private string _DPICont;
        private string _FWheelCont;
        private string _BWheelCont;
        private string _CWheelCont;
        private string _LWheelCont;
        private string _RWheelCont;
        public event PropertyChangedEventHandler PropertyChanged;
        public string LBtnCont {
            get => _LBtnCont;
            set {
                _LBtnCont = value;
                // In every setter here, the literal is kept in step with the property name by
                // hand. Renaming a property without changing its literal stops its bindings from
                // refreshing, and no error is raised.
                NotifyPropertyChanged("LBtnCont");
            }
        }
        public string RBtnCont {
            get => _RBtnCont;
            set {
                _RBtnCont = value;
                NotifyPropertyChanged("RBtnCont");
            }
        }
        public string RForwardCont {
            get => _RForwardCont;
            set {
                _RForwardCont = value;
                NotifyPropertyChanged("RForwardCont");
            }
        }
        public string RBackwardCont {
            get => _RBackwardCont;
            set {
                _RBackwardCont = value;
                NotifyPropertyChanged("RBackwardCont");
            }
        }
        public string LForwardCont {
            get => _LForwardCont;
            set {
                _LForwardCont = value;
                NotifyPropertyChanged("LForwardCont");
            }
        }
        public string LBackwardCont {
            get => _LBackwardCont;
            set {
                _LBackwardCont = value;
                NotifyPropertyChanged("LBackwardCont");
            }
        }
        public string DPICont {
            get => _DPICont;
            set {
                _DPICont = value;
                NotifyPropertyChanged("DPICont");
            }
        }
        public string FWheelCont {
            get => _FWheelCont;
            set {
                _FWheelCont = value;
                NotifyPropertyChanged("FWheelCont");
            }
        }
        public string BWheelCont {
            get => _BWheelCont;
            set {
                _BWheelCont = value;
                NotifyPropertyChanged("BWheelCont");
            }
        }
        public string CWheelCont {
            get => _CWheelCont;
            set {
                _CWheelCont = value;
                NotifyPropertyChanged("CWheelCont");
            }
        }
        public string LWheelCont {
            get => _LWheelCont;
            set {
                _LWheelCont = value;
                NotifyPropertyChanged("LWheelCont");
            }
        }
        public string RWheelCont {
            get => _RWheelCont;
            set {
                _RWheelCont = value;
                NotifyPropertyChanged("RWheelCont");
            }
        }

        /// <summary>
        /// Works like the BindingCls version. A name that matches no property still raises the
        /// event, and bindings then ignore it.
        /// </summary>
        public void NotifyPropertyChanged(string prop) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
    }
}
