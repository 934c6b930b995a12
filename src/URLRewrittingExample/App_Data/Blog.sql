CREATE TABLE Blog (Id int IDENTITY(1,1) PRIMARY KEY, Title nvarchar(200) NOT NULL, Content ntext NOT NULL, Visit int NOT NULL DEFAULT 0)
GO
CREATE PROCEDURE proc_BlogInsert @title nvarchar(200), @content nvarchar(max) AS INSERT INTO Blog (Title, Content) VALUES (@title, @content)
GO
CREATE PROCEDURE proc_VisitorIncrement @id int AS UPDATE Blog SET Visit = Visit + 1 WHERE Id = @id
GO
