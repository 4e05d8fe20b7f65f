/*
 * Holds a connector's position as an X/Z pair, plus a grid row and column and an active flag. Each
 * property setter raises a change notification through the base class's NotifyPropertyChanged. The
 * constructors and Clone write the backing fields directly, so they raise no notifications.
 * Instances convert to a WPF Point (X, Z), either implicitly or through ToPoint. For serialization
 * they write their five values after the base class's own data.
 */
using System;
using System.Windows;
using System.Runtime.Serialization;
using BIMCommonUtils;

namespace EC7.Common.Connectors
{
    [Serializable]
    public class ConnectorLocation : Connector
    {
        double xField;
        public double X
        {
            get { return xField; }
            set
            {
                xField = value; 
                NotifyPropertyChanged("X");
            }
        }

        double zField;
        public double Z
        {
            get { return zField; }
            set
            {
                zField = value;
                NotifyPropertyChanged("Z");
            }
        }

        int rowField;
        public int Row
        {
            get { return rowField; }
            set
            {
                rowField = value;
                NotifyPropertyChanged("Row");
            }
        }

        int columnField;
        public int Column
        {
            get { return columnField; }
            set
            {
                columnField = value;
                NotifyPropertyChanged("Column");
            }
        }

        bool isActiveField;
        public bool IsActive
        {
            get { return isActiveField; }
            set
            {
                isActiveField = value;
                NotifyPropertyChanged("IsActive");
            }
        }

        public ConnectorLocation()
        {
        }

        /// <summary>
        /// Row, Column and IsActive keep their defaults of 0, 0 and false.
        /// </summary>
        public ConnectorLocation(double x, double z)
        {
            xField = x;
            zField = z;
        }

        public ConnectorLocation(double x, double z, bool isActive)
            : this(x, z)
        {
            isActiveField = isActive;
        }

        /// <summary>
        /// IsActive stays false here, because only the (x, z, isActive) overload sets it.
        /// </summary>
        public ConnectorLocation(double x, double z, int column, int row)
            : this(x, z)
        {
            columnField = column;
            rowField = row;
        }

        protected ConnectorLocation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Z becomes the Point's Y. A null argument throws NullReferenceException because c is
        /// dereferenced.
        /// </summary>
        public static implicit operator Point(ConnectorLocation c)
        {
            return new Point(c.X, c.Z);
        }

        /// <summary>
        /// Squared distance from the origin in the X/Z plane. For example, X = 3 and Z = 4 gives 9
        /// + 16 = 25.
        /// </summary>
        public double X2plusY2
        {
            get
            {
                return Math.Pow(X, 2) + Math.Pow(Z, 2);
            }
        }

        /// <summary>
        /// Copies all five values from the argument into this instance through the fields, so no
        /// change notification is raised. A null argument throws NullReferenceException.
        /// </summary>
        public void Clone(ConnectorLocation connectorLocation)
        {
            xField = connectorLocation.X;
            zField = connectorLocation.Z;
            isActiveField = connectorLocation.IsActive;
            rowField = connectorLocation.Row;
            columnField = connectorLocation.Column;
        }

        public Point ToPoint()
        {
            return new Point(X, Z);
        }

        /// <summary>
        /// Base data is written first, then the five values under keys returned by
        /// StringDecryptor.Decrypt.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(StringDecryptor.Decrypt(956), X);
            info.AddValue(StringDecryptor.Decrypt(962), Z);
            info.AddValue(StringDecryptor.Decrypt(968), Row);
            info.AddValue(StringDecryptor.Decrypt(978), Column);
            info.AddValue(StringDecryptor.Decrypt(994), IsActive);
        }

        /// <summary>
        /// Joins text fragments from StringDecryptor.Decrypt with X, Z, Row and Column. Each of
        /// those four values is formatted by its own format string from Decrypt.
        /// </summary>
        public override string ToString()
        {
            return StringDecryptor.Decrypt(1072) + X.ToString(StringDecryptor.Decrypt(1082)) + StringDecryptor.Decrypt(1090) + Z.ToString(StringDecryptor.Decrypt(1102)) + StringDecryptor.Decrypt(1110) + Row.ToString(StringDecryptor.Decrypt(1118)) + StringDecryptor.Decrypt(1126) + Column.ToString(StringDecryptor.Decrypt(1134)) + StringDecryptor.Decrypt(1142) + IsActive.ToString();
        }
    }
}
