/*
 * Holds one message raised while converting an item between formats: a severity, a description,
 * the native ID of the frame it came from and the item's ID before conversion. Everything but
 * ObjectType is fixed by the constructor. Two subclasses add either an output field number or a
 * class name. ToString joins the frame's local name and the item description for display.
 */
using System;

namespace ValdaVo
{
    public class ConverterNotificationObject
    {
        string _frameLocalName, _itemDescription, _description;
        NotificationTypes _type;
        string _frameNativeID;
        /// <summary>
        /// Starts empty rather than null, so reading ObjectType yields a string even if it was
        /// never set.
        /// </summary>
        private string _objectType = string.Empty;
        private string _oldIdentification = string.Empty;

        public string ObjectType
        {
            get { return _objectType; }
            set { _objectType = value; }
        }

        public string IDBeforeConversion
        {
            get { return _oldIdentification; }
        }

        public string Description
        {
            get { return _description; }
        }

        public NotificationTypes Type
        {
            get { return _type; }
        }

        public string FrameNativeID
        {
            get { return _frameNativeID; }
        }

        public enum NotificationTypes { ERROR, ALERT, NONE }

        public ConverterNotificationObject(string _frameNatID, string _frameLocName, string _itemDesc, string _desc, string _oldID, NotificationTypes _type)
        {
            _frameNativeID = _frameNatID;
            _frameLocalName = _frameLocName;
            _itemDescription = _itemDesc;
            _description = _desc;
            // The parameter _type hides the field of that name, so this. is required. Without it
            // the parameter would be assigned to itself and the field would keep ERROR, the enum's
            // default first value.
            this._type = _type;
            _oldIdentification = _oldID;
        }

        public override string ToString()
        {
            return _frameLocalName + ": " + _itemDescription;
        }

        /// <summary>
        /// With showFrameName false the stored item description is returned as is, so it can be
        /// null. The frame-name form always yields at least ": ".
        /// </summary>
        public string ToString(bool showFrameName)
        {
            if (showFrameName)
                return _frameLocalName + ": " + _itemDescription;
            else
                return _itemDescription;
        }
    }

    public class OutputConverterNotificationObject : ConverterNotificationObject
    {
        int _outputField;

        public int OutputField
        {
            get { return _outputField; }
        }

        public OutputConverterNotificationObject(string _frameNatID, string _frameLocName, string _itemDesc, string _desc, string _oldID, NotificationTypes _type, int _output)
            : base(_frameNatID, _frameLocName, _itemDesc, _desc, _oldID, _type)
        {
            _outputField = _output;
        }
    }

    public class ActionConverterNotificationObject : ConverterNotificationObject
    {
        string _className;

        public string ClassName
        {
            get { return _className; }
        }

        public ActionConverterNotificationObject(string _frameNatID, string _frameLocName, string _itemDesc, string _desc, string _oldID, NotificationTypes _type, string _class)
            : base(_frameNatID, _frameLocName, _itemDesc, _desc, _oldID, _type)
        {
            _className = _class;
        }
    }
}
