CREATE PROCEDURE [dbo].[SelectContatoIS]
    @IdEmpresa INT,
    @IdUsuario INT,
    @Status BIT,
    @CampoBusca NVARCHAR(200) = NULL
AS
BEGIN
    -- The school contacts of the company's clients that are active or inactive as @Status says,
    -- whose name, e-mail, IS code or school holds @CampoBusca (NULL or empty: all), by school and
    -- name, with their role; @IdUsuario is the user asking.
    SELECT CI.Id, CI.CodigoIS, CI.CodigoProtheus, CI.IdCliente, C.Nome AS Escola, CI.Nome, CI.IdCargoIS, T.Nome AS CargoIS, CI.Email, CI.Telefone,
           CI.ResponsavelPedido, CI.ContatoNPS, CI.ContatoFinanceiro, CI.Colecoes, CI.QuantidadeTurmas, CI.Ativo, CI.DataInclusao, CI.DataAtualizacao
    FROM [dbo].[ContatoIS] CI
    INNER JOIN [dbo].[Cliente] C ON C.Id = CI.IdCliente
    LEFT JOIN [dbo].[TipoCargoIS] T ON T.Id = CI.IdCargoIS
    WHERE C.IdEmpresa = @IdEmpresa
      AND CI.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR CI.Nome LIKE '%' + @CampoBusca + '%' OR CI.Email LIKE '%' + @CampoBusca + '%'
           OR CI.CodigoIS LIKE '%' + @CampoBusca + '%' OR C.Nome LIKE '%' + @CampoBusca + '%')
    ORDER BY C.Nome, CI.Nome
END
