// Stand-in for the Windows Image Acquisition automation library (wiaaut.dll, namespace WIA of
// its interop assembly): the members FunSkaner calls. The scanner itself is Skaner.cs.
namespace WIA
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;

    public enum WiaDeviceType
    {
        UnspecifiedDeviceType = 0,
        ScannerDeviceType = 1,
        CameraDeviceType = 2,
        VideoDeviceType = 3
    }

    public interface IProperties : IEnumerable
    {
        Property get_Item(ref object Index);
        bool Exists(ref object Index);
    }

    public interface IDeviceInfos : IEnumerable
    {
    }

    public interface IItem
    {
        Properties Properties { get; }
    }

    public class Property
    {
        private object wartosc;
        internal readonly object[] Lista;
        internal readonly Action<Property> PoZmianie;

        internal Property(int id, string nazwa, object wartosc, int min, int max, object[] lista, Action<Property> poZmianie)
        {
            PropertyID = id;
            Name = nazwa;
            this.wartosc = wartosc;
            SubTypeMin = min;
            SubTypeMax = max;
            Lista = lista;
            PoZmianie = poZmianie;
        }

        public int PropertyID { get; private set; }
        public string Name { get; private set; }
        public int SubTypeMin { get; private set; }
        public int SubTypeMax { get; private set; }

        public object get_Value()
        {
            return wartosc;
        }

        // Like the COM property: the value is converted to the property's type and must lie in
        // its range or list, else "Value does not fall within the expected range".
        public void set_Value(ref object Value)
        {
            if (PoZmianie == null)
            {
                throw new InvalidOperationException("Właściwość " + Name + " jest tylko do odczytu.");
            }
            int nowa = Convert.ToInt32(Value);
            if ((Lista != null) ? (Array.IndexOf(Lista, nowa) < 0) : ((nowa < SubTypeMin) || (nowa > SubTypeMax)))
            {
                throw new ArgumentException();
            }
            wartosc = nowa;
            PoZmianie(this);
        }

        internal void Ustaw(int nowa)
        {
            wartosc = nowa;
        }
    }

    public class Properties : IProperties
    {
        private readonly List<Property> lista = new List<Property>();

        internal Property Dodaj(Property p)
        {
            lista.Add(p);
            return p;
        }

        // An index is the property's id (number or its text) or its name.
        private Property Znajdz(object Index)
        {
            string s = Convert.ToString(Index);
            return lista.Find(p => (p.PropertyID.ToString() == s) || (p.Name == s));
        }

        public Property get_Item(ref object Index)
        {
            Property p = Znajdz(Index);
            if (p == null)
            {
                throw new ArgumentException("Brak właściwości " + Index);
            }
            return p;
        }

        public bool Exists(ref object Index)
        {
            return Znajdz(Index) != null;
        }

        internal int this[int id]
        {
            get { return Convert.ToInt32(Znajdz(id).get_Value()); }
        }

        public IEnumerator GetEnumerator()
        {
            return lista.GetEnumerator();
        }
    }

    public class DeviceManager
    {
        public DeviceInfos DeviceInfos
        {
            get { return new DeviceInfos(); }
        }
    }

    public class DeviceInfos : IDeviceInfos
    {
        private readonly DeviceInfo[] lista = { new DeviceInfo() };

        public IEnumerator GetEnumerator()
        {
            return lista.GetEnumerator();
        }
    }

    public class DeviceInfo
    {
        public DeviceInfo()
        {
            Properties = Skaner.WlasciwosciUrzadzenia();
        }

        public string DeviceID
        {
            get { return Skaner.ID; }
        }

        public WiaDeviceType Type
        {
            get { return WiaDeviceType.ScannerDeviceType; }
        }

        public Properties Properties { get; private set; }

        public Device Connect()
        {
            return new Device();
        }
    }

    public class Device
    {
        public Device()
        {
            Properties = Skaner.WlasciwosciUrzadzenia();
            Items = new Items(new Item());
        }

        public string DeviceID
        {
            get { return Skaner.ID; }
        }

        public Properties Properties { get; private set; }
        public Items Items { get; private set; }
    }

    public class Items
    {
        private readonly Item[] lista;

        internal Items(params Item[] lista)
        {
            this.lista = lista;
        }

        // Numbered from 1, as in the COM collection.
        public Item this[int Index]
        {
            get { return lista[Index - 1]; }
        }
    }

    public class Item : IItem
    {
        public Item()
        {
            Properties = Skaner.WlasciwosciPowierzchni();
        }

        public Properties Properties { get; private set; }
    }

    public class Vector
    {
        private readonly byte[] dane;

        internal Vector(byte[] dane)
        {
            this.dane = dane;
        }

        public object get_BinaryData()
        {
            return dane;
        }
    }

    public class ImageFile
    {
        internal ImageFile(byte[] dane)
        {
            FileData = new Vector(dane);
        }

        public Vector FileData { get; private set; }

        // Like WIA, an existing file is not overwritten.
        public void SaveFile(string Filename)
        {
            if (File.Exists(Filename))
            {
                throw new IOException("Plik już istnieje: " + Filename);
            }
            File.WriteAllBytes(Filename, (byte[]) FileData.get_BinaryData());
        }
    }

    public class CommonDialogClass
    {
        // The stand-in has one scanner: it is the choice.
        public Device ShowSelectDevice(WiaDeviceType DeviceType, bool AlwaysSelectDevice, bool CancelError)
        {
            // No dialog is shown, and AlwaysSelectDevice and CancelError are ignored. The first
            // device whose type equals DeviceType is connected, so UnspecifiedDeviceType, which in
            // WIA means any type, matches nothing here. Null is returned where WIA raises an error
            // for no available device.
            foreach (DeviceInfo info in new DeviceManager().DeviceInfos)
            {
                if (info.Type == DeviceType)
                {
                    return info.Connect();
                }
            }
            return null;
        }

        public object ShowTransfer(Item Item, string FormatID, bool CancelError)
        {
            // No progress dialog and no cancel: the page is rendered at once from the item's
            // properties, and CancelError is ignored.
            return new ImageFile(Skaner.Skanuj(Item.Properties, FormatID));
        }
    }
}
