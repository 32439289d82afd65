-- Schema of the PGPWebmail database (SQLite). The start script and the tests make App_Data/PGPWebmailDb.sqlite from it.
CREATE TABLE Usuario (
    UsuarioId INTEGER PRIMARY KEY AUTOINCREMENT,
    password nvarchar NOT NULL,
    esAdministrador bit NOT NULL,
    nombre nvarchar,
    apellidos nvarchar,
    correoConfirmacion nvarchar,
    userName nvarchar NOT NULL,
    isLoggedIn bit NOT NULL
);
CREATE TABLE Bandeja (
    BandejaId INTEGER PRIMARY KEY AUTOINCREMENT,
    tipoBandeja nvarchar NOT NULL,
    UsuarioUsuarioId int NOT NULL
);
CREATE TABLE Email (
    EmailId INTEGER PRIMARY KEY AUTOINCREMENT,
    fecha datetime NOT NULL,
    asunto nvarchar,
    cuerpo nvarchar,
    BandejaBandejaId int NOT NULL,
    EmailAddrEmailAddrId int
);
CREATE TABLE EmailAddr (
    EmailAddrId INTEGER PRIMARY KEY AUTOINCREMENT,
    direccion nvarchar NOT NULL,
    ClavePGP_direccion nvarchar
);
CREATE TABLE FicheroAdjunto (
    AdjuntoId INTEGER PRIMARY KEY AUTOINCREMENT,
    ruta nvarchar NOT NULL,
    guid uniqueidentifier,
    nombre nvarchar,
    contentType nvarchar,
    Email_EmailId integer
);
CREATE TABLE CuentaCorreo (
    CuentaId INTEGER PRIMARY KEY AUTOINCREMENT,
    usuario nvarchar NOT NULL,
    contrasena nvarchar,
    nombre nvarchar,
    recordarContrasena bit NOT NULL,
    Usuario_UsuarioId int NOT NULL,
    EmailAddr_EmailAddrId int,
    SMTPServer_SMTPId int,
    POPServer_POPId int
);
CREATE TABLE SMTPServer (
    SMTPId INTEGER PRIMARY KEY AUTOINCREMENT,
    host nvarchar NOT NULL,
    puerto int NOT NULL,
    requiereAutenticacion bit NOT NULL,
    requiereSSL bit NOT NULL
);
CREATE TABLE POPServer (
    POPId INTEGER PRIMARY KEY AUTOINCREMENT,
    host nvarchar NOT NULL,
    puerto int NOT NULL,
    requiereAutSegPasswd bit NOT NULL
);
CREATE TABLE ClavePGP (
    direccion nvarchar NOT NULL,
    passphrase nvarchar,
    PRIMARY KEY (direccion)
);
CREATE TABLE Para (
    Email_EmailId integer NOT NULL,
    EmailAddr_EmailAddrId int NOT NULL,
    PRIMARY KEY (Email_EmailId, EmailAddr_EmailAddrId)
);
CREATE TABLE Copia (
    Email_EmailId integer NOT NULL,
    EmailAddr_EmailAddrId int NOT NULL,
    PRIMARY KEY (Email_EmailId, EmailAddr_EmailAddrId)
);
CREATE TABLE CopiaOculta (
    Email_EmailId integer NOT NULL,
    EmailAddr_EmailAddrId int NOT NULL,
    PRIMARY KEY (Email_EmailId, EmailAddr_EmailAddrId)
);
