-- The LICM DB: the build makes LICMDB.mdb beside licm.exe from this file.
-- Text compares ignore case, as they do in an Access database.
CREATE TABLE Contacts (
    Forum TEXT COLLATE NOCASE,
    LinkedInID TEXT COLLATE NOCASE,
    LinkedInCode TEXT COLLATE NOCASE,
    ContactLevel SMALLINT,
    Name TEXT COLLATE NOCASE,
    Email TEXT COLLATE NOCASE,
    Country TEXT COLLATE NOCASE,
    Area TEXT COLLATE NOCASE,
    City TEXT COLLATE NOCASE,
    Currently TEXT COLLATE NOCASE,
    Role TEXT COLLATE NOCASE,
    Company TEXT COLLATE NOCASE,
    Industry TEXT COLLATE NOCASE,
    MemberOfGroups TEXT COLLATE NOCASE,
    NumOfContacts INT,
    BirthdayYear INT,
    BirthdayMonth INT,
    BirthdayDay INT,
    Address TEXT COLLATE NOCASE,
    PhoneHome TEXT COLLATE NOCASE,
    PhoneWork TEXT COLLATE NOCASE,
    PhoneMobile TEXT COLLATE NOCASE,
    Skype TEXT COLLATE NOCASE,
    MSN TEXT COLLATE NOCASE,
    PictureURL TEXT COLLATE NOCASE,
    NewSince DATETIME,
    NumOfSharedContacts INT,
    Comment TEXT COLLATE NOCASE,
    Grade TEXT COLLATE NOCASE,
    Webpage TEXT COLLATE NOCASE
);

CREATE TABLE SubContacts (
    Forum TEXT COLLATE NOCASE,
    LinkedInID TEXT COLLATE NOCASE,
    LinkedInCode TEXT COLLATE NOCASE,
    SubLinkedInID TEXT COLLATE NOCASE,
    Name TEXT COLLATE NOCASE
);

CREATE TABLE EmailsFormats (
    Title TEXT COLLATE NOCASE,
    Subject TEXT COLLATE NOCASE,
    Content TEXT,
    IsHTML BIT
);
