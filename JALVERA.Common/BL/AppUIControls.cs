/*
 * Models a screen layout tree for XML serialization: the root holds devices, each device holds
 * pages, each page holds perspectives keyed by orientation, and each perspective holds the
 * controls placed on it. Every constructor creates its child list, so an empty tree can be filled
 * without null checks. XmlSerializer writes properties marked with XmlAttributeAttribute as
 * attributes of their element rather than as child elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    public class AppUIControls
    {   
        public AppUIControls()
        {
            // Initialise List
            UIDevices = new List<UIDevice>();

            ErrorMessage = string.Empty;
        }

        public List<UIDevice> UIDevices { get; set; }    
        
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// One placed control with name, type, position and size as floats, two images, colour,
    /// alignment, font and style, all stored as XML attributes.
    /// </summary>
    public class UIControl
    {
        public UIControl()
        {
            // Only Style gets a default here; the other string attributes stay null, and
            // XmlSerializer writes no attribute for a null value.
            Style = string.Empty;
        }

        [XmlAttributeAttribute()]
        public string Name { get; set; }

        [XmlAttributeAttribute()]
        public string Type { get; set; }

        [XmlAttributeAttribute()]
        public float X { get; set; }

        [XmlAttributeAttribute()]
        public float Y { get; set; }

        [XmlAttributeAttribute()]
        public float Width { get; set; }

        [XmlAttributeAttribute()]
        public float Height { get; set; }

        [XmlAttributeAttribute()]
        public string ImageName { get; set; }

        [XmlAttributeAttribute()]
        public string ImageName2 { get; set; }

        [XmlAttributeAttribute()]
        public string Colour { get; set; }

        [XmlAttributeAttribute()]
        public string Align { get; set; }

        [XmlAttributeAttribute()]
        public string Font { get; set; }

        [XmlAttributeAttribute()]
        public string Style { get; set; }
    }

    public class UIDevice
    {
        [XmlAttributeAttribute()]
        public string Name { get; set; }
        public UIDevice()
        {
            // Initialise List
            UIPages = new List<UIPage>();
        }

        public List<UIPage> UIPages { get; set; }           
    }

    public class UIPage
    {
        [XmlAttributeAttribute()]
        public string Name { get; set; }
        public UIPage()
        {
            // Initialise List
            UIPerspectives = new List<UIPerspective>();
        }

        public List<UIPerspective> UIPerspectives { get; set; }      
    }

    public class UIPerspective
    {
        [XmlAttributeAttribute()]
        public string Orientation { get; set; }
        public UIPerspective()
        {
            // Initialise List
            UIControls = new List<UIControl>();
            // Each perspective carries its own error and info messages in addition to the root's
            // error message, and both start empty.
            Orientation = string.Empty;
            ErrorMessage = string.Empty;
            InfoMessage = string.Empty;
        }

        public string ErrorMessage { get; set; }
        public string InfoMessage { get; set; }
        public List<UIControl> UIControls { get; set; }      
    }
}
