CREATE PROCEDURE [dbo].[SelectFormulario]
    @IdUsuario INT
AS
BEGIN
    -- The active forms of the user's company that the user's active role holds (FormularioCargo),
    -- in their order, then by name.
    SELECT DISTINCT F.Id, F.Nome, F.Descricao, F.IdTipoFormulario, F.IdTipoFuncionalidade, F.IdSegmento, FC.IdCargo, F.Ordem, F.FlagPai,
           F.IdTipoItemPesquisa, F.Ativo, F.DataInclusao, F.DataAtualizacao
    FROM [dbo].[Usuario] U
    INNER JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1
    INNER JOIN [dbo].[FormularioCargo] FC ON FC.IdCargo = UC.IdCargo AND FC.Ativo = 1
    INNER JOIN [dbo].[Formulario] F ON F.Id = FC.IdFormulario AND F.IdEmpresa = U.IdEmpresa AND F.Ativo = 1
    WHERE U.Id = @IdUsuario
    ORDER BY F.Ordem, F.Nome
END
