CREATE PROCEDURE [dbo].[SelectPainelVendedorPorSupervisor]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdSuperior INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The sales panel by seller, second level: per seller whose current active superior is
    -- @IdSuperior, by name, the value of the company's orders he placed in the period (whole days;
    -- the items' price times quantity), with the seller's image, current cargo and filial.
    -- @IdUsuario is the user asking.
    SELECT U.Id AS IdHierarquia, U.Nome AS Descricao, U.Imagem, CG.Nome AS Cargo, FI.Nome AS Filial,
           CAST(SUM(I.Valor * I.Quantidade) AS DECIMAL(18, 2)) AS ValorFaturamento
    FROM [dbo].[Pedido] PE
    INNER JOIN [dbo].[PedidoItem] I ON I.IdPedido = PE.Id AND I.Ativo = 1
    INNER JOIN [dbo].[UsuarioHierarquia] H ON H.IdUsuario = PE.IdUsuario AND H.Ativo = 1 AND H.DataFim IS NULL AND H.IdSuperior = @IdSuperior
    INNER JOIN [dbo].[Usuario] U ON U.Id = PE.IdUsuario
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    WHERE PE.IdEmpresa = @IdEmpresa AND PE.Ativo = 1
      AND CAST(PE.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
    GROUP BY U.Id, U.Nome, U.Imagem, CG.Nome, FI.Nome
    ORDER BY U.Nome, U.Id
END
