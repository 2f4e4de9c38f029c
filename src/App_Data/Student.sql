CREATE TABLE tblLogin (id DECIMAL(18, 0) NOT NULL PRIMARY KEY, LoginName NVARCHAR(50), Password NVARCHAR(50), Role NVARCHAR(50));
INSERT INTO tblLogin VALUES (1, 'moniter', 'moniter123', 'Moniter');
INSERT INTO tblLogin VALUES (2, 'organizer', 'organizer123', 'Organizer');
INSERT INTO tblLogin VALUES (3, 'admin', 'admin123', 'Moniter;Organizer');
