/*
 * Holds one untyped value and raises PropertyChanged for "Value" on every assignment, even when
 * the value assigned is equal, so bound elements refresh each time.
 */
using System.ComponentModel;

namespace WelnonexSilverlight
{
    public class BindingHelper : INotifyPropertyChanged
    {
        private object _value;

        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                OnPropertyChanged("Value");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers, nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
