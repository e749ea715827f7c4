CREATE PROCEDURE [dbo].[SelectEscola]
    @IdEmpresa INT,
    @IdCliente NVARCHAR(MAX) = NULL,
    @CampoBusca NVARCHAR(200) = NULL
AS
BEGIN
    -- The company's active schools (clients), by name, each with the key of its BS2 account;
    -- @IdCliente is a comma list of ids, NULL, empty or 0 meaning all.
    SELECT C.Id, C.Ativo, C.DataInclusao, C.DataAtualizacao, C.IdEmpresa, C.Nome, C.RazaoSocial, C.CNPJ,
           C.Codigo, C.InscricaoEstadual, C.InscricaoMunicipal, C.IdBandeira, C.IdSegmento, C.IdTipoCliente,
           C.IdTipoRegime, C.IdTipologia, B.Chave AS ChaveConta
    FROM [dbo].[Cliente] C
    LEFT JOIN [dbo].[ClienteContaBS2] B ON B.IdCliente = C.Id AND B.Ativo = 1
    WHERE C.IdEmpresa = @IdEmpresa
      AND C.Ativo = 1
      AND (ISNULL(@IdCliente, '') IN ('', '0') OR CHARINDEX(',' + CAST(C.Id AS VARCHAR(20)) + ',', ',' + @IdCliente + ',') > 0)
      AND (ISNULL(@CampoBusca, '') = '' OR C.Nome LIKE '%' + @CampoBusca + '%' OR C.RazaoSocial LIKE '%' + @CampoBusca + '%' OR C.CNPJ LIKE '%' + @CampoBusca + '%')
    ORDER BY C.Nome
END
