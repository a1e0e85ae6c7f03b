// Stand-in for Google's GData .NET libraries (Google.GData.Client, .Extensions, .Contacts and Google.Contacts):
// contacts and groups as Atom entries, posted to and read from the Contacts feeds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Xml.Linq;
using Google.GData.Client;
using Google.GData.Contacts;
using Google.GData.Extensions;

namespace Google.GData.Client
{
    public class OAuth2Parameters
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
    }

    /// <summary>How requests are signed: an OAuth 2 access token, or a token given as it is.</summary>
    public class RequestSettings
    {
        internal readonly string m_strApplication;
        internal readonly AuthenticationHeaderValue m_objAuthorization;

        public RequestSettings(string p_strApplication, OAuth2Parameters p_objParameters)
        {
            m_strApplication = p_strApplication;
            m_objAuthorization = new AuthenticationHeaderValue("Bearer", p_objParameters.AccessToken);
        }

        public RequestSettings(string p_strApplication, string p_strAuthSubToken)
        {
            m_strApplication = p_strApplication;
            m_objAuthorization = new AuthenticationHeaderValue("AuthSub", "token=\"" + p_strAuthSubToken + "\"");
        }
    }

    public class Feed<T>
    {
        public IEnumerable<T> Entries { get; internal set; }
    }

    public class AtomContent
    {
        public string Content { get; set; }
    }

    public interface IExtensionElementFactory
    {
    }
}

namespace Google.GData.Extensions
{
    public class Name
    {
        public string FullName { get; set; }
        public string NamePrefix { get; set; }
        public string NameSuffix { get; set; }
        public string GivenName { get; set; }
        public string AdditionalName { get; set; }
        public string FamilyName { get; set; }
    }

    public class EMail
    {
        public bool Primary { get; set; }
        public string Rel { get; set; }
        public string Address { get; set; }
    }

    public class IMAddress
    {
        public bool Primary { get; set; }
        public string Rel { get; set; }
        public string Protocol { get; set; }
        public string Address { get; set; }
    }

    public class Organization
    {
        public string Name { get; set; }
        public string Department { get; set; }
        public string Title { get; set; }
        public string Location { get; set; }
        public string JobDescription { get; set; }
        public string Label { get; set; }
    }

    public class PhoneNumber
    {
        public string Rel { get; set; }
        public string Value { get; set; }
    }

    public class StructuredPostalAddress
    {
        public bool Primary { get; set; }
        public string Rel { get; set; }
        public string Housename { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Postcode { get; set; }
        public string Pobox { get; set; }
        public string Region { get; set; }
        public string Street { get; set; }
        public string Subregion { get; set; }
    }
}

namespace Google.GData.Contacts
{
    public static class ContactsQuery
    {
        public static string CreateContactsUri(string p_strUser)
        {
            return "https://www.google.com/m8/feeds/contacts/" + p_strUser + "/full";
        }
    }

    public class GroupMembership
    {
        public string HRef { get; set; }
    }

    public class UserDefinedField
    {
        public UserDefinedField()
        {
        }

        public UserDefinedField(string p_strValue, string p_strKey)
        {
            Value = p_strValue;
            Key = p_strKey;
        }

        public string Key { get; set; }
        public string Value { get; set; }
    }

    public class Gender : IExtensionElementFactory
    {
        /// <summary>
        /// The value is ignored in this stub, while the GData Gender extension keeps it. Nothing
        /// about gender ever reaches the Atom XML that Contact.ToAtom builds.
        /// </summary>
        public Gender(string p_strValue)
        {
        }
    }

    public class Hobby
    {
        public string Value { get; set; }
    }

    public class Language
    {
        public string Value { get; set; }
    }

    public class Birthday
    {
        public string When { get; set; }
    }

    /// <summary>The contact's entry beside its name, addresses and groups.</summary>
    public class ContactEntry
    {
        public List<UserDefinedField> UserDefinedFields { get; } = new List<UserDefinedField>();
        public List<IMAddress> IMs { get; } = new List<IMAddress>();
        public List<Hobby> Hobbies { get; } = new List<Hobby>();
        public string Birthday { get; set; }
        public AtomContent Content { get; set; }
        /// <summary>The entry's xml:lang.</summary>
        public string Language { get; set; }

        /// <summary>Registers an extension's parser; the extension is not added to the entry.</summary>
        public void AddExtension(IExtensionElementFactory p_objFactory)
        {
        }
    }

    internal static class Atom
    {
        public static readonly XNamespace AtomNs = "http://www.w3.org/2005/Atom";
        public static readonly XNamespace DataNs = "http://schemas.google.com/g/2005";
        public static readonly XNamespace ContactNs = "http://schemas.google.com/contact/2008";

        public static XElement Element(XNamespace p_objNs, string p_strName, params object[] p_arrContent)
        {
            return new XElement(p_objNs + p_strName, p_arrContent.Where(c => c != null && !(c is XAttribute && ((XAttribute)c).Value == "")).ToArray());
        }

        public static XAttribute Attribute(string p_strName, object p_objValue)
        {
            return p_objValue == null ? null : new XAttribute(p_strName, p_objValue is bool ? p_objValue.ToString().ToLowerInvariant() : p_objValue.ToString());
        }

        public static XElement Text(XNamespace p_objNs, string p_strName, string p_strValue)
        {
            return p_strValue == null ? null : new XElement(p_objNs + p_strName, p_strValue);
        }
    }
}

namespace Google.Contacts
{
    using Atom = Google.GData.Contacts.Atom;

    public abstract class Entry
    {
        public string Id { get; set; }

        internal abstract XElement ToAtom();

        internal virtual void FromAtom(XElement p_objEntry)
        {
            Id = (string)p_objEntry.Element(Atom.AtomNs + "id");
        }
    }

    public class Group : Entry
    {
        public string Title { get; set; }

        internal override XElement ToAtom()
        {
            return Atom.Element(Atom.AtomNs, "entry", Atom.Text(Atom.AtomNs, "title", Title));
        }

        internal override void FromAtom(XElement p_objEntry)
        {
            base.FromAtom(p_objEntry);
            Title = (string)p_objEntry.Element(Atom.AtomNs + "title");
        }
    }

    public class Contact : Entry
    {
        public Name Name { get; set; }
        public List<EMail> Emails { get; } = new List<EMail>();
        public List<GroupMembership> GroupMembership { get; } = new List<GroupMembership>();
        public List<Organization> Organizations { get; } = new List<Organization>();
        public List<PhoneNumber> Phonenumbers { get; } = new List<PhoneNumber>();
        public List<StructuredPostalAddress> PostalAddresses { get; } = new List<StructuredPostalAddress>();
        public ContactEntry ContactEntry { get; } = new ContactEntry();
        public string Location { get; set; }
        public string Summary { get; set; }

        internal override XElement ToAtom()
        {
            XNamespace gd = Atom.DataNs, gc = Atom.ContactNs, atom = Atom.AtomNs;
            return Atom.Element(atom, "entry",
                ContactEntry.Language == null ? null : new XAttribute(XNamespace.Xml + "lang", ContactEntry.Language),
                Name == null ? null : Atom.Element(gd, "name", Atom.Text(gd, "fullName", Name.FullName), Atom.Text(gd, "namePrefix", Name.NamePrefix),
                    Atom.Text(gd, "givenName", Name.GivenName), Atom.Text(gd, "additionalName", Name.AdditionalName),
                    Atom.Text(gd, "familyName", Name.FamilyName), Atom.Text(gd, "nameSuffix", Name.NameSuffix)),
                Atom.Text(atom, "summary", Summary),
                ContactEntry.Content == null ? null : Atom.Text(atom, "content", ContactEntry.Content.Content),
                Location == null ? null : Atom.Element(gd, "where", Atom.Attribute("valueString", Location)),
                Emails.Select(e => Atom.Element(gd, "email", Atom.Attribute("rel", e.Rel), Atom.Attribute("address", e.Address), Atom.Attribute("primary", e.Primary))),
                ContactEntry.IMs.Select(i => Atom.Element(gd, "im", Atom.Attribute("rel", i.Rel), Atom.Attribute("protocol", i.Protocol), Atom.Attribute("address", i.Address), Atom.Attribute("primary", i.Primary))),
                Phonenumbers.Select(p => Atom.Element(gd, "phoneNumber", Atom.Attribute("rel", p.Rel), p.Value)),
                PostalAddresses.Select(a => Atom.Element(gd, "structuredPostalAddress", Atom.Attribute("rel", a.Rel), Atom.Attribute("primary", a.Primary),
                    Atom.Text(gd, "housename", a.Housename), Atom.Text(gd, "street", a.Street), Atom.Text(gd, "pobox", a.Pobox), Atom.Text(gd, "city", a.City),
                    Atom.Text(gd, "subregion", a.Subregion), Atom.Text(gd, "region", a.Region), Atom.Text(gd, "postcode", a.Postcode), Atom.Text(gd, "country", a.Country))),
                Organizations.Select(o => Atom.Element(gd, "organization", Atom.Attribute("label", o.Label), Atom.Text(gd, "orgName", o.Name),
                    Atom.Text(gd, "orgDepartment", o.Department), Atom.Text(gd, "orgTitle", o.Title), Atom.Text(gd, "orgJobDescription", o.JobDescription),
                    Atom.Text(gd, "where", o.Location))),
                GroupMembership.Where(g => g.HRef != null).Select(g => Atom.Element(gc, "groupMembershipInfo", Atom.Attribute("href", g.HRef))),
                ContactEntry.UserDefinedFields.Select(f => Atom.Element(gc, "userDefinedField", Atom.Attribute("key", f.Key), Atom.Attribute("value", f.Value))),
                ContactEntry.Hobbies.Select(h => Atom.Text(gc, "hobby", h.Value)),
                ContactEntry.Birthday == null ? null : Atom.Element(gc, "birthday", Atom.Attribute("when", ContactEntry.Birthday)));
        }
    }

    /// <summary>
    /// Requests to the Contacts API: entries are posted as Atom XML and read back from its answer.
    /// </summary>
    public class ContactsRequest
    {
        private static readonly HttpClient s_objHttp = new HttpClient();
        private readonly RequestSettings m_objSettings;

        public ContactsRequest(RequestSettings p_objSettings)
        {
            m_objSettings = p_objSettings;
        }

        private XDocument Send(HttpMethod p_objMethod, string p_strUri, HttpContent p_objContent)
        {
            HttpRequestMessage l_objRequest = new HttpRequestMessage(p_objMethod, p_strUri) { Content = p_objContent };
            l_objRequest.Headers.Authorization = m_objSettings.m_objAuthorization;
            l_objRequest.Headers.Add("GData-Version", "3.0");
            l_objRequest.Headers.UserAgent.ParseAdd(m_objSettings.m_strApplication.Replace(' ', '-'));
            HttpResponseMessage l_objResponse = s_objHttp.SendAsync(l_objRequest).Result;
            string l_strAnswer = l_objResponse.Content.ReadAsStringAsync().Result;
            if (!l_objResponse.IsSuccessStatusCode)
                throw new InvalidOperationException("Execution of request failed: " + p_strUri + " " + (int)l_objResponse.StatusCode + " " + l_strAnswer);
            return l_strAnswer.Length == 0 ? null : XDocument.Parse(l_strAnswer);
        }

        /// <summary>Adds the entry to the feed; returns it as the service stored it (with its Id).</summary>
        public T Insert<T>(Uri p_objFeedUri, T p_objEntry) where T : Entry, new()
        {
            StringContent l_objBody = new StringContent(p_objEntry.ToAtom().ToString(), System.Text.Encoding.UTF8, "application/atom+xml");
            // The returned entry is filled by FromAtom only. A Contact therefore comes back with
            // just its Id, and a Group with its Id and Title. The library's Insert returns the
            // whole entry parsed from the service's answer.
            T l_objStored = new T();
            l_objStored.FromAtom(Send(HttpMethod.Post, p_objFeedUri.ToString(), l_objBody).Root);
            return l_objStored;
        }

        public Feed<Group> GetGroups()
        {
            XDocument l_objFeed = Send(HttpMethod.Get, "https://www.google.com/m8/feeds/groups/default/full", null);
            return new Feed<Group>
            {
                Entries = l_objFeed.Root.Elements(Atom.AtomNs + "entry").Select(e => { Group g = new Group(); g.FromAtom(e); return g; }).ToList()
            };
        }

        /// <summary>Puts the image as the contact's photo.</summary>
        public void SetPhoto(Contact p_objContact, Stream p_objPhoto)
        {
            StreamContent l_objBody = new StreamContent(p_objPhoto);
            l_objBody.Headers.ContentType = new MediaTypeHeaderValue("image/*");
            string l_strId = p_objContact.Id.Substring(p_objContact.Id.LastIndexOf('/') + 1);
            Send(HttpMethod.Put, "https://www.google.com/m8/feeds/photos/media/default/" + l_strId, l_objBody);
        }
    }
}
