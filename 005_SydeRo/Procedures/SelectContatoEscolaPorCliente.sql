CREATE PROCEDURE [dbo].[SelectContatoEscolaPorCliente]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdCliente INT
AS
BEGIN
    -- The active school contacts of the company's client (school) @IdCliente, by name, with their
    -- role; @IdUsuario is the user asking.
    SELECT CI.Id, CI.CodigoIS, CI.CodigoProtheus, CI.IdCliente, C.Nome AS Escola, CI.Nome, CI.IdCargoIS, T.Nome AS CargoIS, CI.Email, CI.Telefone,
           CI.ResponsavelPedido, CI.ContatoNPS, CI.ContatoFinanceiro, CI.Colecoes, CI.QuantidadeTurmas, CI.Ativo, CI.DataInclusao, CI.DataAtualizacao
    FROM [dbo].[ContatoIS] CI
    INNER JOIN [dbo].[Cliente] C ON C.Id = CI.IdCliente
    LEFT JOIN [dbo].[TipoCargoIS] T ON T.Id = CI.IdCargoIS
    WHERE CI.IdCliente = @IdCliente
      AND C.IdEmpresa = @IdEmpresa
      AND CI.Ativo = 1
    ORDER BY CI.Nome
END
