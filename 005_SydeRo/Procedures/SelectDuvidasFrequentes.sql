CREATE PROCEDURE [dbo].[SelectDuvidasFrequentes]
AS
BEGIN
    -- The active frequent questions of active subjects, by subject and title.
    SELECT A.Assunto, D.Titulo, D.Descricao
    FROM [dbo].[DuvidasFrequentes] D
    INNER JOIN [dbo].[AssuntoDuvidasFrequentes] A ON A.Id = D.IdAssuntoDuvidasFrequentes
    WHERE D.Ativo = 1
      AND A.Ativo = 1
    ORDER BY A.Assunto, D.Titulo
END
