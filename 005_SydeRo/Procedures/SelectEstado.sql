CREATE PROCEDURE [dbo].[SelectEstado]
    @IdUsuario INT
AS
BEGIN
    -- One row per active city, with its state's columns repeated on each row.
    SELECT E.Id AS IdEstado, E.UF, E.Nome AS NomeEstado, C.Id AS IdCidade, C.Nome AS NomeCidade
    FROM [dbo].[Estado] E
    INNER JOIN [dbo].[Cidade] C ON C.IdEstado = E.Id
    WHERE E.Ativo = 1
      AND C.Ativo = 1
    ORDER BY E.Nome, C.Nome
END
