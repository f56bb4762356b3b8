/*
 * Holds bindable data for a macro editor: one class describes a single macro step and the other
 * describes a selectable device action. Each property keeps its value in a private field, and the
 * setter assigns the value only when it differs from the stored one. Most step setters then raise
 * PropertyChanged with the property's name, so WPF bindings refresh without redundant updates.
 * Neither class validates or converts input, so any string or integer is stored as given.
 */
using System.ComponentModel;

namespace ConfigAp.Macro;

/// <summary>
/// One macro step; its notifying setters let a bound view pick up edits to the step's fields in
/// place.
/// </summary>
public class MacroEditor_ContentData : INotifyPropertyChanged
{
    private int _Index;
    private int _Time;
    private string _Unit;
    private string _Src;
    private string _SrcOp;
    private string _Action;
    private string _kbdata;
    private string _SrcOp_Desp;

    public int Index
    {
        get
        {
            return _Index;
        }
        set
        {
            // Equal values return early with no event; for example, setting Index from 3 to 3
            // raises nothing, while setting it from 3 to 4 stores 4 and raises "Index".
            if (value != _Index)
            {
                _Index = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Index"));
            }
        }
    }
    public int defTime
    {
        get
        {
            return _Time;
        }
        set
        {
            if (value != _Time)
            {
                _Time = value;
                // The event carries "defTime", the property name, rather than the backing field
                // name _Time, because WPF matches this string against the bound property name; any
                // other string would leave bound controls showing the old value.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("defTime"));
            }
        }
    }
    public string defUnit
    {
        get
        {
            return _Unit;
        }
        set
        {
            // String != compares contents, so assigning a different string instance with the same
            // text stores nothing and raises no event.
            if(value != _Unit)
            {
                _Unit = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("defUnit"));
            }
        }

    }
    public string ActionImage_Source
    {
        get
        {
            return _Src;
        }
        set
        {
            if (value != _Src)
            {
                _Src = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ActionImage_Source"));
            }
        }
    }
    public string ActionImage_Single_Comb
    {
        get
        {
            return _SrcOp;
        }
        set
        {
            if (value != _SrcOp)
            {
                _SrcOp = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ActionImage_Single_Comb"));
            }
        }
    }
    public string kB_Data
    {
        get
        {
            return _kbdata;
        }
        set
        {
            if (value != _kbdata)
            {
                _kbdata = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("kB_Data"));
            }
        }
    }
    public string SrcOp_Desp
    {
        get
        {
            return _SrcOp_Desp;
        }
        set
        {
            if (value != _SrcOp_Desp)
            {
                _SrcOp_Desp = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SrcOp_Desp"));
            }
        }
    }
    public string Action_Desp
    {
        get
        {
            return _Action;
        }
        set
        {
            if (value != _Action)
            {
                _Action = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Action_Desp"));
            }
        }
    }
    public string ActionImage_Desp { get; set; }
    public event PropertyChangedEventHandler? PropertyChanged;
}

/// <summary>
/// One selectable device action; its setters compare before assigning but do not raise
/// PropertyChanged.
/// </summary>
public class Macro_DevAct_SelItemData : INotifyPropertyChanged
{
    private string _src;
    private string _desp;
    private string _srcOp;
    private string _srcDetl;
    private int _count;

    public event PropertyChangedEventHandler? PropertyChanged;

    public string Image_Source { 
        get
        {
            return _src;
        }
        set
        {
            if (value != _src) _src = value;
        }
    }
    public string Image_Detail
    {
        get
        {
            return _srcDetl;
        }
        set
        {
            if (value != _srcDetl)
            {
                _srcDetl = value;
            }
        }
    }
    public string Image_Desp {
        get
        {
            return _desp;
        }
        set
        {
            if (value != _desp)
            {
                _desp = value;
            }
        }
    }
    public string Image_SourceOP
    {
        get
        {
            return _srcOp;
        }
        set
        {
            if (value != _srcOp)
            {
                _srcOp = value;
            }
        }
    }

    /// <summary>
    /// ItemCounts accepts any int, including zero or negative values, with no range check.
    /// </summary>
    public int ItemCounts
    {
        get
        {
            return _count;
        }
        set
        {
            if (value != _count)
            {
                _count = value;
            }
        }
    }
}
