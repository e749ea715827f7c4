CREATE PROCEDURE [dbo].[SelectUsuarioEPI]
    @IdUsuario INT
AS
BEGIN
    -- The user's active EPI stock, by material name, with the material, its status and the client.
    SELECT E.Id, E.IdMaterial, M.Nome AS Material, E.Qtde, E.IdTipoStatusEstoqueEPI, S.Nome AS StatusEPI, E.IdCliente, C.Nome AS Cliente,
           E.IdEmpresa, E.IdUsuarioInclusao, E.IdUsuario, E.IdAtualizacaoEstoqueEPI, E.UtilizaMidia, E.Ativo, E.DataInclusao, E.DataAtualizacao
    FROM [dbo].[EstoqueEPI] E
    INNER JOIN [dbo].[Material] M ON M.Id = E.IdMaterial
    LEFT JOIN [dbo].[Cliente] C ON C.Id = E.IdCliente
    LEFT JOIN [dbo].[Valor] S ON S.Id = E.IdTipoStatusEstoqueEPI
    WHERE E.IdUsuario = @IdUsuario
      AND E.Ativo = 1
    ORDER BY M.Nome, E.Id
END
