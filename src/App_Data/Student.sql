CREATE TABLE tblLogin (id DECIMAL(18, 0) NOT NULL PRIMARY KEY, LoginName NVARCHAR(50), Password NVARCHAR(100), Role NVARCHAR(50));
INSERT INTO tblLogin VALUES (1, 'moniter', 'jDAHGh/WhnLAvW+rtqlXDw==:l5WZIZs7ScWeHWP9Hw/D3dGuEVqR0Keulu72FZexaj8=', 'Moniter');
INSERT INTO tblLogin VALUES (2, 'organizer', 'TsRf427leneBhzd3I1Z5bA==:PYJjx8b24M0C8Ov7E7qbUewsX/9z8LYZihoLP6Pj8u0=', 'Organizer');
INSERT INTO tblLogin VALUES (3, 'admin', 'L5nIaMfZSqPsX8Qk0FoJlg==:8qC0uJ9es1+ChZcSMjQWoru1DJVvpfolskLlJY/XlqE=', 'Moniter;Organizer');
