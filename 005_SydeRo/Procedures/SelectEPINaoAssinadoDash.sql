CREATE PROCEDURE [dbo].[SelectEPINaoAssinadoDash]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- Per user of the company with protective equipment still unsigned (stock rows delivered to
    -- the user in status 9200, waiting for the signature; 9201 once signed), by name: the user's
    -- superior (0 when none), the equipment delivered, those unsigned and their share (%).
    SELECT U.Id AS IdUsuario,
           ISNULL((SELECT MAX(H.IdSuperior) FROM [dbo].[UsuarioHierarquia] H WHERE H.IdUsuario = U.Id AND H.Ativo = 1), 0) AS IdSuperior,
           U.Nome AS NomeUsuario, COUNT(*) AS TotalEPI,
           SUM(CASE WHEN E.IdTipoStatusEstoqueEPI = 9200 THEN 1 ELSE 0 END) AS TotalNaoAssinado,
           CAST(100 * SUM(CASE WHEN E.IdTipoStatusEstoqueEPI = 9200 THEN 1 ELSE 0 END) / COUNT(*) AS INT) AS Porcentagem
    FROM [dbo].[EstoqueEPI] E
    INNER JOIN [dbo].[Usuario] U ON U.Id = E.IdUsuario
    WHERE E.IdEmpresa = @IdEmpresa
      AND E.Ativo = 1
    GROUP BY U.Id, U.Nome
    HAVING SUM(CASE WHEN E.IdTipoStatusEstoqueEPI = 9200 THEN 1 ELSE 0 END) > 0
    ORDER BY U.Nome, U.Id
END
