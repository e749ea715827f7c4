CREATE PROCEDURE [dbo].[SelectContatoISExtrair]
    @IdEmpresa INT,
    @IdUsuario INT,
    @Status BIT,
    @CampoBusca NVARCHAR(200) = NULL
AS
BEGIN
    -- The export of the school contacts of SelectContatoIS (same filters), by school and name,
    -- the yes/no flags as Sim/Não; @IdUsuario is the user asking.
    SELECT CI.CodigoIS, CI.CodigoProtheus, C.Codigo AS CodigoEscola, C.Nome AS Escola, CI.Nome, T.Nome AS Cargo, CI.Email, CI.Telefone,
           CASE WHEN CI.ResponsavelPedido = 1 THEN 'Sim' ELSE N'Não' END AS ResponsavelPedido,
           CASE WHEN CI.ContatoNPS = 1 THEN 'Sim' ELSE N'Não' END AS ContatoNPS,
           CASE WHEN CI.ContatoFinanceiro = 1 THEN 'Sim' ELSE N'Não' END AS ContatoFinanceiro,
           CI.Colecoes, CI.QuantidadeTurmas
    FROM [dbo].[ContatoIS] CI
    INNER JOIN [dbo].[Cliente] C ON C.Id = CI.IdCliente
    LEFT JOIN [dbo].[TipoCargoIS] T ON T.Id = CI.IdCargoIS
    WHERE C.IdEmpresa = @IdEmpresa
      AND CI.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR CI.Nome LIKE '%' + @CampoBusca + '%' OR CI.Email LIKE '%' + @CampoBusca + '%'
           OR CI.CodigoIS LIKE '%' + @CampoBusca + '%' OR C.Nome LIKE '%' + @CampoBusca + '%')
    ORDER BY C.Nome, CI.Nome
END
