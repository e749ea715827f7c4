CREATE PROCEDURE [dbo].[SelectMetaClientes]
    @IdUsuario INT
AS
BEGIN
    -- The active clients of the user's wallet, by name; FiltroMeta marks those the user already
    -- evaluated this month (they count toward the month's goals).
    SELECT C.Id AS IdCliente, C.Nome AS Cliente, UC.IdUsuario,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AvaliacaoCliente] AC INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
                                  WHERE AC.IdCliente = C.Id AND A.IdExecutor = @IdUsuario AND A.Ativo = 1 AND AC.Ativo = 1
                                    AND YEAR(A.DataRealizacao) = YEAR(GETDATE()) AND MONTH(A.DataRealizacao) = MONTH(GETDATE())) THEN 1 ELSE 0 END AS BIT) AS FiltroMeta
    FROM [dbo].[UsuarioCliente] UC
    INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
    WHERE UC.IdUsuario = @IdUsuario
      AND UC.Ativo = 1
      AND C.Ativo = 1
    ORDER BY C.Nome, C.Id
END
