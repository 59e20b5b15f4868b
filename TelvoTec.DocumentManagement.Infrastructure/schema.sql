-- Tables of the NHibernate mappings in DataAccess/Mappings.hbm.xml.
CREATE TABLE IF NOT EXISTS Users (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Username VARCHAR(255),
    Firstname VARCHAR(255),
    Lastname VARCHAR(255),
    Email VARCHAR(255),
    UserLevel INT NOT NULL,
    PasswordSalt VARCHAR(255),
    PasswordHash VARCHAR(255),
    WorkshopID INT
);

CREATE TABLE IF NOT EXISTS Teams (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(255),
    ManagerID INT
);

CREATE TABLE IF NOT EXISTS Workshops (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(255),
    ManagerID INT,
    TeamID INT
);
