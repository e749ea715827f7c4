CREATE PROCEDURE [dbo].[SelectCadastroRelatoriosAutomaticosEmail]
    @IdEmpresa INT,
    @Status BIT,
    @CampoBusca NVARCHAR(200)
AS
BEGIN
    -- The company's automatic report e-mails that are active or inactive as @Status says, whose
    -- report name or recipients hold @CampoBusca (NULL or empty: all), by report name, with the
    -- frequency's name.
    SELECT R.Id, R.IdTipoRelatoriosAutomaticosEmail, T.Nome AS TipoRelatoriosAutomaticosEmail, R.IdTipoFrequencia,
           F.Nome AS TipoFrequencia, R.Para, R.IdEmpresa, R.Ativo, R.DataInclusao, R.DataAtualizacao
    FROM [dbo].[RelatoriosAutomaticosEmail] R
    LEFT JOIN [dbo].[TipoRelatoriosAutomaticosEmail] T ON T.Id = R.IdTipoRelatoriosAutomaticosEmail
    LEFT JOIN [dbo].[Valor] F ON F.Id = R.IdTipoFrequencia
    WHERE R.IdEmpresa = @IdEmpresa
      AND R.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR T.Nome LIKE '%' + @CampoBusca + '%' OR R.Para LIKE '%' + @CampoBusca + '%')
    ORDER BY T.Nome, R.Id
END
