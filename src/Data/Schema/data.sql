-- Schema of the local database data.db, with the rows the program expects to find. The build runs
-- it through sqlite3 (the engine behind the SQL Server Compact stand-in). Text compares without
-- regard to case, as SQL Server's default collation does.
CREATE TABLE SystemIdCounters (
  tableName NVARCHAR(100) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  counter INT NOT NULL,
  PRIMARY KEY (tableName, idServer)
);
CREATE TABLE SecurityUsers (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  idLocal INT NOT NULL,
  login NVARCHAR(50) COLLATE NOCASE,
  password NVARCHAR(50) COLLATE NOCASE,
  name NVARCHAR(100) COLLATE NOCASE,
  active BIT NOT NULL,
  comments NTEXT COLLATE NOCASE,
  picture IMAGE,
  department INT NOT NULL,
  insertUser NVARCHAR(50) COLLATE NOCASE,
  insertDate DATETIME NOT NULL,
  updateUser NVARCHAR(50) COLLATE NOCASE,
  updateDate DATETIME,
  PRIMARY KEY (id),
  UNIQUE (idServer, idLocal)
);
CREATE TABLE SecurityRoles (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  description NVARCHAR(100) COLLATE NOCASE NOT NULL,
  onlyGrantExplicitRights BIT NOT NULL,
  PRIMARY KEY (id)
);
CREATE TABLE SecurityUserRoles (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  idLocal INT NOT NULL,
  userId NVARCHAR(50) COLLATE NOCASE NOT NULL,
  roleId NVARCHAR(50) COLLATE NOCASE NOT NULL,
  PRIMARY KEY (id),
  UNIQUE (idServer, idLocal)
);
CREATE TABLE SecurityRoleRights (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  idLocal INT NOT NULL,
  roleId NVARCHAR(50) COLLATE NOCASE,
  rightId INT NOT NULL,
  scope NVARCHAR(255) COLLATE NOCASE,
  scopeDetail NVARCHAR(255) COLLATE NOCASE,
  denied BIT NOT NULL,
  PRIMARY KEY (id),
  UNIQUE (idServer, idLocal)
);
CREATE TABLE Organizations (
  id INT NOT NULL,
  description NVARCHAR(100) COLLATE NOCASE,
  parentOrganizationItem INT,
  contact NVARCHAR(100) COLLATE NOCASE,
  phone1 NVARCHAR(100) COLLATE NOCASE,
  phone2 NVARCHAR(100) COLLATE NOCASE,
  phone3 NVARCHAR(100) COLLATE NOCASE,
  fax NVARCHAR(100) COLLATE NOCASE,
  mail1 NVARCHAR(100) COLLATE NOCASE,
  mail2 NVARCHAR(100) COLLATE NOCASE,
  webPage NVARCHAR(100) COLLATE NOCASE,
  webPage2 NVARCHAR(100) COLLATE NOCASE,
  addressLine1 NVARCHAR(100) COLLATE NOCASE,
  addressLine2 NVARCHAR(100) COLLATE NOCASE,
  province INT,
  postalCode NVARCHAR(100) COLLATE NOCASE,
  comments NTEXT COLLATE NOCASE,
  PRIMARY KEY (id)
);
CREATE TABLE Countries (
  id NVARCHAR(10) COLLATE NOCASE NOT NULL,
  description NVARCHAR(100) COLLATE NOCASE NOT NULL,
  PRIMARY KEY (id)
);
CREATE TABLE Provinces (
  id INT NOT NULL,
  idCountry NVARCHAR(10) COLLATE NOCASE,
  description NVARCHAR(100) COLLATE NOCASE,
  PRIMARY KEY (id)
);
CREATE TABLE SystemServers (
  id INT NOT NULL,
  idDepartment INT NOT NULL,
  Description NVARCHAR(100) COLLATE NOCASE NOT NULL,
  PRIMARY KEY (id)
);
CREATE TABLE Employees (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  idLocal INT NOT NULL,
  login NVARCHAR(50) COLLATE NOCASE,
  password NVARCHAR(50) COLLATE NOCASE,
  name NVARCHAR(100) COLLATE NOCASE,
  male BIT,
  employeeStatus INT,
  Cif NVARCHAR(20) COLLATE NOCASE,
  socialSecurityNumber NVARCHAR(30) COLLATE NOCASE,
  hireDate DATETIME,
  contact NVARCHAR(100) COLLATE NOCASE,
  phone1 NVARCHAR(100) COLLATE NOCASE,
  phone2 NVARCHAR(100) COLLATE NOCASE,
  phone3 NVARCHAR(100) COLLATE NOCASE,
  fax NVARCHAR(100) COLLATE NOCASE,
  mail1 NVARCHAR(100) COLLATE NOCASE,
  mail2 NVARCHAR(100) COLLATE NOCASE,
  webPage NVARCHAR(100) COLLATE NOCASE,
  webPage2 NVARCHAR(100) COLLATE NOCASE,
  birthday DATETIME,
  addressLine1 NVARCHAR(100) COLLATE NOCASE,
  addressLine2 NVARCHAR(100) COLLATE NOCASE,
  province INT,
  postalCode NVARCHAR(100) COLLATE NOCASE,
  comments NTEXT COLLATE NOCASE,
  costPerHour DECIMAL(18,4),
  costPerExtraHour DECIMAL(18,4),
  picture IMAGE,
  department INT,
  contractType INT,
  endOfContract DATETIME,
  active BIT,
  calendarId NVARCHAR(50) COLLATE NOCASE,
  terminationComments NTEXT COLLATE NOCASE,
  terminationDate DATETIME,
  professionalCategory INT,
  useCustomCosts BIT,
  insertUser NVARCHAR(50) COLLATE NOCASE,
  insertDate DATETIME,
  updateUser NVARCHAR(50) COLLATE NOCASE,
  updateDate DATETIME,
  privilege INT,
  PRIMARY KEY (id),
  UNIQUE (idServer, idLocal)
);
CREATE TABLE EmployeeMovements (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  idLocal INT NOT NULL,
  employeeId NVARCHAR(50) COLLATE NOCASE,
  insertDate DATETIME,
  movementType INT,
  captureMethod INT,
  incidenceType INT,
  comments NTEXT COLLATE NOCASE,
  deviceId INT,
  PRIMARY KEY (id),
  UNIQUE (idServer, idLocal)
);
CREATE TABLE MovementTypes (
  id INT NOT NULL,
  description NVARCHAR(50) COLLATE NOCASE,
  PRIMARY KEY (id)
);
CREATE TABLE MovementCaptureMethods (
  id INT NOT NULL,
  description NVARCHAR(50) COLLATE NOCASE,
  PRIMARY KEY (id)
);
CREATE TABLE IncidenceTypes (
  id INT NOT NULL,
  description NVARCHAR(100) COLLATE NOCASE,
  productive BIT,
  inHome BIT,
  code INT,
  color INT,
  PRIMARY KEY (id)
);
CREATE TABLE Incidences (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  idLocal INT NOT NULL,
  workDayId INT,
  incidenceType INT,
  startTime NVARCHAR(8) COLLATE NOCASE,
  flexibleStartTime NVARCHAR(8) COLLATE NOCASE,
  minutes INT,
  mandatory BIT,
  flexible BIT,
  comments NTEXT COLLATE NOCASE,
  PRIMARY KEY (id),
  UNIQUE (idServer, idLocal)
);
CREATE TABLE Incidences_Historic (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  idLocal INT NOT NULL,
  workDayId INT,
  incidenceType INT,
  startTime NVARCHAR(8) COLLATE NOCASE,
  flexibleStartTime NVARCHAR(8) COLLATE NOCASE,
  minutes INT,
  mandatory BIT,
  flexible BIT,
  comments NTEXT COLLATE NOCASE,
  HistoryInsertDate DATETIME,
  PRIMARY KEY (id),
  UNIQUE (idServer, idLocal)
);
CREATE TABLE WorkDayPeriodTypes (
  id INT NOT NULL,
  description NVARCHAR(100) COLLATE NOCASE,
  color INT,
  isSystem BIT,
  PRIMARY KEY (id)
);
CREATE TABLE WorkDayPeriods (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  idLocal INT NOT NULL,
  workDayId INT,
  workPeriodType INT,
  startTime NVARCHAR(8) COLLATE NOCASE,
  flexibleStartTime NVARCHAR(8) COLLATE NOCASE,
  endTime NVARCHAR(8) COLLATE NOCASE,
  endTimeOccursNextDay BIT,
  optional BIT,
  comments NTEXT COLLATE NOCASE,
  PRIMARY KEY (id),
  UNIQUE (idServer, idLocal)
);
CREATE TABLE WorkCalendarLayers (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  idLocal INT NOT NULL,
  caledarId NVARCHAR(50) COLLATE NOCASE,
  layerIndex INT,
  layerCalendarId NVARCHAR(50) COLLATE NOCASE,
  PRIMARY KEY (id),
  UNIQUE (idServer, idLocal)
);
CREATE TABLE PeriodicModes (
  id INT NOT NULL,
  description NVARCHAR(50) COLLATE NOCASE,
  PRIMARY KEY (id)
);
CREATE TABLE EmployeeWorkPeriodCosts (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  idLocal INT NOT NULL,
  employee NVARCHAR(50) COLLATE NOCASE,
  workPeriodType INT,
  cost DECIMAL(18,4),
  PRIMARY KEY (id),
  UNIQUE (idServer, idLocal)
);
CREATE TABLE ProfessionalCategories (
  id INT NOT NULL,
  description NVARCHAR(100) COLLATE NOCASE,
  comments NTEXT COLLATE NOCASE,
  PRIMARY KEY (id)
);
CREATE TABLE ProfessionalCategoryCosts (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  idLocal INT NOT NULL,
  professionalCategory INT,
  workPeriodType INT,
  cost DECIMAL(18,4),
  PRIMARY KEY (id),
  UNIQUE (idServer, idLocal)
);
CREATE TABLE ContractTypes (
  id INT NOT NULL,
  description NVARCHAR(100) COLLATE NOCASE,
  comments NTEXT COLLATE NOCASE,
  PRIMARY KEY (id)
);
CREATE TABLE HolidayRequests (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  idLocal INT NOT NULL,
  startDate DATETIME,
  endDate DATETIME,
  employee NVARCHAR(50) COLLATE NOCASE,
  employeeComments NTEXT COLLATE NOCASE,
  statusType INT,
  comments NTEXT COLLATE NOCASE,
  insertDate DATETIME,
  PRIMARY KEY (id),
  UNIQUE (idServer, idLocal)
);
CREATE TABLE HolidayRequestsStatus (
  id INT NOT NULL,
  description NVARCHAR(50) COLLATE NOCASE,
  PRIMARY KEY (id)
);
CREATE TABLE IdentificationAttributes (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  idLocal INT NOT NULL,
  employeeId NVARCHAR(50) COLLATE NOCASE,
  identificationType INT,
  binaryAttribute IMAGE,
  textAttribute NTEXT COLLATE NOCASE,
  machineNumber INT,
  backupNumber INT,
  enrollData NTEXT COLLATE NOCASE,
  password INT,
  PRIMARY KEY (id),
  UNIQUE (idServer, idLocal)
);
CREATE TABLE IdentificationAttributeTypes (
  id INT NOT NULL,
  description NVARCHAR(50) COLLATE NOCASE,
  PRIMARY KEY (id)
);
CREATE TABLE AccessReaders (
  id INT NOT NULL,
  description NVARCHAR(100) COLLATE NOCASE,
  department INT,
  IpAddress NVARCHAR(50) COLLATE NOCASE,
  IpPort INT,
  type INT,
  PRIMARY KEY (id)
);
CREATE TABLE JustificationDocuments (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  idLocal INT NOT NULL,
  justification NVARCHAR(50) COLLATE NOCASE,
  path NVARCHAR(255) COLLATE NOCASE,
  description NVARCHAR(255) COLLATE NOCASE,
  PRIMARY KEY (id),
  UNIQUE (idServer, idLocal)
);
CREATE TABLE Curriculumns (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  idLocal INT NOT NULL,
  name NVARCHAR(100) COLLATE NOCASE,
  Cif NVARCHAR(20) COLLATE NOCASE,
  category INT,
  trainingCategory INT,
  experienceCategory INT,
  training NTEXT COLLATE NOCASE,
  experience NTEXT COLLATE NOCASE,
  comments NTEXT COLLATE NOCASE,
  picture IMAGE,
  insertUser NVARCHAR(50) COLLATE NOCASE,
  insertDate DATETIME,
  PRIMARY KEY (id),
  UNIQUE (idServer, idLocal)
);
CREATE TABLE CurriculumnCategories (
  id INT NOT NULL,
  description NVARCHAR(100) COLLATE NOCASE,
  PRIMARY KEY (id)
);
CREATE TABLE TrainingCategories (
  id INT NOT NULL,
  description NVARCHAR(100) COLLATE NOCASE,
  PRIMARY KEY (id)
);
CREATE TABLE ExperienceCategories (
  id INT NOT NULL,
  description NVARCHAR(100) COLLATE NOCASE,
  PRIMARY KEY (id)
);
CREATE TABLE WorkCalendars (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL DEFAULT 0,
  idLocal INT NOT NULL DEFAULT 0,
  description NVARCHAR(100) COLLATE NOCASE,
  isEmployeeCalendar BIT NOT NULL DEFAULT 0,
  PRIMARY KEY (id)
);
CREATE TABLE WorkCalendarDays (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  idLocal INT NOT NULL,
  caledarId NVARCHAR(50) COLLATE NOCASE,
  date DATETIME NOT NULL,
  endDate DATETIME,
  workDayId INT,
  periodicMode INT,
  alternatingActiveDays INT,
  alternatingPauseDays INT,
  dayToMakeEmpty NVARCHAR(50) COLLATE NOCASE,
  PRIMARY KEY (id),
  UNIQUE (idServer, idLocal)
);
CREATE TABLE WorkDayTypes (
  id INT NOT NULL,
  description NVARCHAR(100) COLLATE NOCASE,
  color INT,
  startTime NVARCHAR(8) COLLATE NOCASE,
  isSystem BIT NOT NULL DEFAULT 0,
  isFlexible BIT NOT NULL DEFAULT 0,
  defaultWorkPeriodType INT,
  excessWorkPeriodType INT,
  PRIMARY KEY (id)
);
CREATE TABLE WorkDayPeriods_Historic (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  idLocal INT NOT NULL,
  workDayId INT,
  workPeriodType INT,
  startTime NVARCHAR(8) COLLATE NOCASE,
  flexibleStartTime NVARCHAR(8) COLLATE NOCASE,
  endTime NVARCHAR(8) COLLATE NOCASE,
  endTimeOccursNextDay BIT,
  optional BIT,
  comments NTEXT COLLATE NOCASE,
  HistoryInsertDate DATETIME,
  PRIMARY KEY (id),
  UNIQUE (idServer, idLocal)
);
CREATE TABLE Justifications (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  idLocal INT NOT NULL,
  employee NVARCHAR(50) COLLATE NOCASE,
  justificationType INT,
  startDate DATETIME NOT NULL,
  endDate DATETIME NOT NULL,
  description NTEXT COLLATE NOCASE,
  PRIMARY KEY (id),
  UNIQUE (idServer, idLocal)
);
CREATE TABLE JustificationTypes (
  id INT NOT NULL,
  description NVARCHAR(100) COLLATE NOCASE,
  productive BIT NOT NULL DEFAULT 0,
  PRIMARY KEY (id)
);
CREATE TABLE EmployeeStatuses (
  id INT NOT NULL,
  description NVARCHAR(100) COLLATE NOCASE,
  PRIMARY KEY (id)
);
CREATE TABLE CurriculumnDocuments (
  id NVARCHAR(50) COLLATE NOCASE NOT NULL,
  idServer INT NOT NULL,
  idLocal INT NOT NULL,
  curriculumn NVARCHAR(50) COLLATE NOCASE,
  path NVARCHAR(255) COLLATE NOCASE,
  description NVARCHAR(255) COLLATE NOCASE,
  PRIMARY KEY (id),
  UNIQUE (idServer, idLocal)
);

-- Rows the program expects to find.
INSERT INTO MovementTypes (id, description) VALUES (1, 'Entrada');
INSERT INTO MovementTypes (id, description) VALUES (2, 'Salida');
INSERT INTO MovementCaptureMethods (id, description) VALUES (0, 'Contraseña');
INSERT INTO MovementCaptureMethods (id, description) VALUES (1, 'Huella');
INSERT INTO MovementCaptureMethods (id, description) VALUES (2, 'Tarjeta');
INSERT INTO MovementCaptureMethods (id, description) VALUES (3, 'Manual');
INSERT INTO PeriodicModes (id, description) VALUES (1, 'Diario');
INSERT INTO PeriodicModes (id, description) VALUES (2, 'Semanal');
INSERT INTO PeriodicModes (id, description) VALUES (3, 'Mensual');
INSERT INTO PeriodicModes (id, description) VALUES (4, 'Anual');
INSERT INTO WorkDayPeriodTypes (id, description, color, isSystem) VALUES (1, 'Hora normal', -13447886, 1);
INSERT INTO WorkDayPeriodTypes (id, description, color, isSystem) VALUES (2, 'Hora extra', -29696, 1);
INSERT INTO WorkDayPeriodTypes (id, description, color, isSystem) VALUES (3, 'Hora sin jornada', -8943463, 1);
INSERT INTO WorkDayTypes (id, description, color, startTime, isSystem, isFlexible, defaultWorkPeriodType, excessWorkPeriodType) VALUES (1, 'Laborable', -13447886, '09:00', 1, 0, 1, 2);
INSERT INTO WorkDayTypes (id, description, color, startTime, isSystem, isFlexible, defaultWorkPeriodType, excessWorkPeriodType) VALUES (2, 'Festivo', -47872, '00:00', 1, 0, 2, 2);
INSERT INTO EmployeeStatuses (id, description) VALUES (1, 'Activo');
INSERT INTO EmployeeStatuses (id, description) VALUES (2, 'Baja temporal');
INSERT INTO EmployeeStatuses (id, description) VALUES (3, 'Vacaciones');
INSERT INTO EmployeeStatuses (id, description) VALUES (4, 'Baja');
INSERT INTO EmployeeStatuses (id, description) VALUES (5, 'Alta desde terminal');
INSERT INTO Organizations (id, description, parentOrganizationItem) VALUES (1, 'Empresa', NULL);
INSERT INTO Organizations (id, description, parentOrganizationItem) VALUES (32, 'Sin departamento', 1);
INSERT INTO IdentificationAttributeTypes (id, description) VALUES (1, 'TCP/IP');
INSERT INTO IdentificationAttributeTypes (id, description) VALUES (2, 'Puerto serie');
INSERT INTO IdentificationAttributeTypes (id, description) VALUES (3, 'Huella dactilar');
INSERT INTO HolidayRequestsStatus (id, description) VALUES (1, 'Pendiente');
INSERT INTO HolidayRequestsStatus (id, description) VALUES (2, 'Aprobada');
INSERT INTO HolidayRequestsStatus (id, description) VALUES (3, 'Rechazada');
INSERT INTO SecurityRoles (id, description, onlyGrantExplicitRights) VALUES ('Admin', 'Administrador', 0);
