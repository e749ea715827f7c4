CREATE PROCEDURE [dbo].[SelectUsuarioEstrutura]
    @IdUsuario INT
AS
BEGIN
    -- The chains of current superiors (promoter, supervisor, branch manager, regional manager,
    -- director) of the active users that hold the user at any of the five levels.
    SELECT H4.IdSuperior AS IdDiretor, H3.IdSuperior AS IdGerenteRegional, H2.IdSuperior AS IdGerenteFilial,
           H1.IdSuperior AS IdSupervisor, H1.IdUsuario AS IdPromotor
    FROM [dbo].[UsuarioHierarquia] H1
    INNER JOIN [dbo].[Usuario] U ON U.Id = H1.IdUsuario AND U.Ativo = 1
    INNER JOIN [dbo].[UsuarioHierarquia] H2 ON H2.IdUsuario = H1.IdSuperior AND H2.Ativo = 1 AND H2.DataFim IS NULL
    INNER JOIN [dbo].[UsuarioHierarquia] H3 ON H3.IdUsuario = H2.IdSuperior AND H3.Ativo = 1 AND H3.DataFim IS NULL
    INNER JOIN [dbo].[UsuarioHierarquia] H4 ON H4.IdUsuario = H3.IdSuperior AND H4.Ativo = 1 AND H4.DataFim IS NULL
    WHERE H1.Ativo = 1 AND H1.DataFim IS NULL
      AND @IdUsuario IN (H1.IdUsuario, H1.IdSuperior, H2.IdSuperior, H3.IdSuperior, H4.IdSuperior)
    ORDER BY H4.IdSuperior, H3.IdSuperior, H2.IdSuperior, H1.IdSuperior, H1.IdUsuario
END
