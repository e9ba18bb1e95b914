using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace LICMBase.Data
{
    /// <summary>
    /// The XML replies of the LinkedIn API, with the members LICM reads. Every nested object and
    /// list is created up front, so an element missing from a reply reads as empty, not null.
    /// </summary>
    internal static class Xml
    {
        internal static T Deserialize<T>(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }

    /// <summary>
    /// A list of people (the connections call, or a person's new connections in an update), or,
    /// under relation-to-viewer, the connections shared with the viewer.
    /// </summary>
    [XmlRoot("connections")]
    public class connections
    {
        [XmlAttribute("total")] public string total;
        [XmlElement("person")] public List<person> person = new List<person>();
        [XmlElement("connection")] public List<connection> connection = new List<connection>();

        public static connections Deserialize(string xml)
        {
            return Xml.Deserialize<connections>(xml);
        }
    }

    public class connection
    {
        [XmlElement("person")] public person person = new person();
    }

    [XmlRoot("person")]
    public class person
    {
        [XmlElement("id")] public string id;
        [XmlElement("first-name")] public string firstname;
        [XmlElement("last-name")] public string lastname;
        [XmlElement("headline")] public string headline;
        [XmlElement("industry")] public string industry;
        [XmlElement("distance")] public string distance;
        [XmlElement("num-connections")] public string numconnections = "";
        [XmlElement("main-address")] public string mainaddress;
        [XmlElement("picture-url")] public string pictureurl;
        [XmlElement("location")] public location location = new location();
        [XmlElement("date-of-birth")] public dateofbirth dateofbirth = new dateofbirth();
        [XmlElement("site-standard-profile-request")] public profilerequest sitestandardprofilerequest = new profilerequest();
        [XmlElement("phone-numbers")] public phonenumbers phonenumbers = new phonenumbers();
        [XmlElement("im-accounts")] public imaccounts imaccounts = new imaccounts();
        [XmlElement("positions")] public positions positions = new positions();
        [XmlElement("relation-to-viewer")] public relationtoviewer relationtoviewer = new relationtoviewer();
        [XmlElement("connections")] public connections connections = new connections();

        public static person Deserialize(string xml)
        {
            return Xml.Deserialize<person>(xml);
        }
    }

    /// <summary>
    /// A member's full profile, as GetLIMemberProfile asks for it.
    /// </summary>
    [XmlRoot("person")]
    public class personProfile : person
    {
        public static new personProfile Deserialize(string xml)
        {
            return Xml.Deserialize<personProfile>(xml);
        }
    }

    public class location
    {
        [XmlElement("name")] public string name = "";
        [XmlElement("country")] public country country = new country();
    }

    public class country
    {
        [XmlElement("code")] public string code = "";
    }

    public class dateofbirth
    {
        [XmlElement("year")] public string year;
        [XmlElement("month")] public string month;
        [XmlElement("day")] public string day;
    }

    public class profilerequest
    {
        [XmlElement("url")] public string url = "";
    }

    public class phonenumbers
    {
        [XmlAttribute("total")] public string total;
        [XmlElement("phone-number")] public List<phoneNumber> phonenumber = new List<phoneNumber>();
    }

    public class phoneNumber
    {
        [XmlElement("phone-type")] public string phonetype;
        [XmlElement("phone-number")] public string phonenumber;
    }

    public class imaccounts
    {
        [XmlAttribute("total")] public string total;
        [XmlElement("im-account")] public List<imaccount> imaccount = new List<imaccount>();
    }

    public class imaccount
    {
        [XmlElement("im-account-type")] public string imaccounttype;
        [XmlElement("im-account-name")] public string imaccountname;
    }

    public class positions
    {
        [XmlAttribute("total")] public string total;
        [XmlElement("position")] public List<position> position = new List<position>();
    }

    public class position
    {
        [XmlElement("title")] public string title = "";
        [XmlElement("is-current")] public string iscurrent = "";
        [XmlElement("company")] public company company = new company();
    }

    public class company
    {
        [XmlElement("name")] public string name = "";
    }

    public class relationtoviewer
    {
        [XmlElement("num-related-connections")] public string numrelatedconnections;
        [XmlElement("connections")] public connections connections = new connections();
    }

    [XmlRoot("updates")]
    public class updates
    {
        [XmlAttribute("total")] public string total;
        [XmlElement("update")] public List<update> update = new List<update>();

        public static updates Deserialize(string xml)
        {
            return Xml.Deserialize<updates>(xml);
        }
    }

    public class update
    {
        [XmlElement("update-type")] public string updatetype;
        [XmlArray("update-content")] [XmlArrayItem("person")] public List<person> updatecontent = new List<person>();
    }
}
