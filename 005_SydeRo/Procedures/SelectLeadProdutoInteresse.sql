CREATE PROCEDURE [dbo].[SelectLeadProdutoInteresse]
    @IdLead INT
AS
BEGIN
    -- The products of interest actively linked to the lead, by description, with their address.
    SELECT I.Id, I.IdProdutoLead, P.Codigo, P.Descricao, P.Preco, P.Logradouro, P.Numero, P.Complemento,
           P.Bairro, P.CEP, C.Nome AS Cidade, E.UF, P.Latitude, P.Longitude, P.MostraEndereco, I.Ativo, I.DataInclusao
    FROM [dbo].[LeadProdutoInteresse] I
    INNER JOIN [dbo].[ProdutoLead] P ON P.Id = I.IdProdutoLead
    LEFT JOIN [dbo].[Cidade] C ON C.Id = P.IdCidade
    LEFT JOIN [dbo].[Estado] E ON E.Id = C.IdEstado
    WHERE I.IdLead = @IdLead
      AND I.Ativo = 1
    ORDER BY P.Descricao
END
