CREATE PROCEDURE [dbo].[SelectHistoricoLogistica]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The company's active deliveries made by the user, newest first, one row per active item:
    -- the client, the subordinate served, the item and its quantity.
    SELECT L.Id, L.GUID, L.DataInclusao, C.Nome AS Cliente, S.Nome AS Subordinado, LI.IdItemEstoque, I.Nome AS ItemEstoque, LI.Quantidade
    FROM [dbo].[Logistica] L
    INNER JOIN [dbo].[LogisticaItem] LI ON LI.IdLogistica = L.Id AND LI.Ativo = 1
    LEFT JOIN [dbo].[ItemEstoque] I ON I.Id = LI.IdItemEstoque
    LEFT JOIN [dbo].[Cliente] C ON C.Id = L.IdCliente
    LEFT JOIN [dbo].[Usuario] S ON S.Id = L.IdSubordinado
    WHERE L.IdEmpresa = @IdEmpresa
      AND L.IdUsuario = @IdUsuario
      AND L.Ativo = 1
    ORDER BY L.DataInclusao DESC, L.Id, I.Nome
END
